// Stands in for the Quantum Development Kit runtime and full-state simulator, which no registry here serves.
// The intrinsic operations: each hands its work to the QuantumSimulator that built it.
namespace Microsoft.Quantum.Intrinsic
{
    using System;
    using System.Linq;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Simulation.Simulators;

    /// <summary>Apply() gives one qubit in |0>, Apply(n) an array of n.</summary>
    public class Allocate : Operation<long, IQArray<Qubit>>
    {
        public Allocate(IOperationFactory m) : base(m)
        {
        }

        public override Func<long, IQArray<Qubit>> __Body__ => (count) =>
            new QArray<Qubit>(Enumerable.Range(0, (int)count).Select(_ => ((QuantumSimulator)__Factory__).Allocate()));

        public Qubit Apply() => Apply(1L)[0L];
    }

    /// <summary>Returns the qubits to |0> and frees them for the next Allocate.</summary>
    public class Release : Operation<IQArray<Qubit>, QVoid>
    {
        public Release(IOperationFactory m) : base(m)
        {
        }

        public override Func<IQArray<Qubit>, QVoid> __Body__ => (qubits) =>
        {
            foreach (Qubit qubit in qubits)
            {
                ((QuantumSimulator)__Factory__).Release(qubit);
            }
            return QVoid.Instance;
        };

        public QVoid Apply(Qubit qubit) => Apply(new QArray<Qubit>(new[] { qubit }));
    }

    public class H : Operation<Qubit, QVoid>, IUnitary<Qubit>
    {
        public H(IOperationFactory m) : base(m)
        {
        }

        public override Func<Qubit, QVoid> __Body__ => (qubit) =>
        {
            ((QuantumSimulator)__Factory__).Apply(Gates.H, qubit);
            return QVoid.Instance;
        };
    }

    public class X : Operation<Qubit, QVoid>, IUnitary<Qubit>
    {
        public X(IOperationFactory m) : base(m)
        {
        }

        public override Func<Qubit, QVoid> __Body__ => (qubit) =>
        {
            ((QuantumSimulator)__Factory__).Apply(Gates.X, qubit);
            return QVoid.Instance;
        };
    }

    public class Z : Operation<Qubit, QVoid>, IUnitary<Qubit>
    {
        public Z(IOperationFactory m) : base(m)
        {
        }

        public override Func<Qubit, QVoid> __Body__ => (qubit) =>
        {
            ((QuantumSimulator)__Factory__).Apply(Gates.Z, qubit);
            return QVoid.Instance;
        };
    }

    /// <summary>Flips the target, the second qubit, where the control, the first, is One.</summary>
    public class CNOT : Operation<(Qubit, Qubit), QVoid>, IUnitary<(Qubit, Qubit)>
    {
        public CNOT(IOperationFactory m) : base(m)
        {
        }

        public override Func<(Qubit, Qubit), QVoid> __Body__ => (qubits) =>
        {
            ((QuantumSimulator)__Factory__).Apply(Gates.X, qubits.Item2, qubits.Item1);
            return QVoid.Instance;
        };
    }

    /// <summary>Measures in the Z basis.</summary>
    public class M : Operation<Qubit, Result>
    {
        public M(IOperationFactory m) : base(m)
        {
        }

        public override Func<Qubit, Result> __Body__ => (qubit) => ((QuantumSimulator)__Factory__).Measure(qubit);
    }

    public class Reset : Operation<Qubit, QVoid>
    {
        public Reset(IOperationFactory m) : base(m)
        {
        }

        public override Func<Qubit, QVoid> __Body__ => (qubit) =>
        {
            ((QuantumSimulator)__Factory__).Reset(qubit);
            return QVoid.Instance;
        };
    }

    public class ResetAll : Operation<IQArray<Qubit>, QVoid>
    {
        public ResetAll(IOperationFactory m) : base(m)
        {
        }

        public override Func<IQArray<Qubit>, QVoid> __Body__ => (qubits) =>
        {
            foreach (Qubit qubit in qubits)
            {
                ((QuantumSimulator)__Factory__).Reset(qubit);
            }
            return QVoid.Instance;
        };
    }

    /// <summary>Writes its string as a line to standard output.</summary>
    public class Message : Operation<string, QVoid>
    {
        public Message(IOperationFactory m) : base(m)
        {
        }

        public override Func<string, QVoid> __Body__ => (text) =>
        {
            Console.WriteLine(text);
            return QVoid.Instance;
        };
    }
}

namespace Microsoft.Quantum.Diagnostics
{
    using System;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Simulation.Simulators;

    /// <summary>Prints the simulator's state, one line per basis state with its complex amplitude.</summary>
    public class DumpMachine<T> : Operation<T, QVoid>
    {
        public DumpMachine(IOperationFactory m) : base(m)
        {
        }

        public override Func<T, QVoid> __Body__ => (location) =>
        {
            ((QuantumSimulator)__Factory__).Dump();
            return QVoid.Instance;
        };
    }
}

namespace Microsoft.Quantum.Measurement
{
    using System;
    using Microsoft.Quantum.Simulation.Core;
    using Microsoft.Quantum.Simulation.Simulators;

    /// <summary>Measures in the Z basis and leaves the qubit in |0>.</summary>
    public class MResetZ : Operation<Qubit, Result>
    {
        public MResetZ(IOperationFactory m) : base(m)
        {
        }

        public override Func<Qubit, Result> __Body__ => (qubit) => ((QuantumSimulator)__Factory__).Reset(qubit);
    }
}
