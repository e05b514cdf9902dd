// Stands in for the Quantum Development Kit runtime and full-state simulator, which no registry here serves.
namespace Microsoft.Quantum.Simulation.Simulators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Numerics;
    using System.Threading.Tasks;
    using Microsoft.Quantum.Simulation.Core;

    /// <summary>
    /// A full-state simulator: one complex amplitude per basis state of the allocated qubits, where the
    /// qubit at position p of the allocation list is bit p of the basis state's index.
    /// </summary>
    public class QuantumSimulator : IOperationFactory, IDisposable
    {
        private readonly Dictionary<Type, object> operations = new Dictionary<Type, object>();
        private readonly List<Qubit> qubits = new List<Qubit>();
        private readonly Random random = new Random();
        private Complex[] amplitudes = { Complex.One };

        /// <summary>
        /// Builds the operation of that type once, runs its __Init__, and hands the same instance out from then
        /// on. An open generic type such as DumpMachine&lt;&gt; is closed over QVoid.
        /// </summary>
        public T Get<T>(Type type)
        {
            if (type.IsGenericTypeDefinition)
            {
                type = type.MakeGenericType(type.GetGenericArguments().Select(_ => typeof(QVoid)).ToArray());
            }
            if (!operations.TryGetValue(type, out object operation))
            {
                operation = Activator.CreateInstance(type, this);
                operations[type] = operation;
                ((IInitialized)operation).__Init__();
            }
            return (T)operation;
        }

        public Task<O> Run<T, I, O>(I args) => Task.Run(() => Get<ICallable<I, O>>(typeof(T)).Apply(args));

        public void Dispose()
        {
        }

        /// <summary>A new qubit in |0>, with the lowest Id not in use.</summary>
        internal Qubit Allocate()
        {
            int id = 0;
            while (qubits.Any(q => q.Id == id))
            {
                id++;
            }
            var qubit = new Qubit(id);
            qubits.Add(qubit);
            Array.Resize(ref amplitudes, amplitudes.Length * 2);
            return qubit;
        }

        /// <summary>Returns the qubit to |0> and takes it out of the state.</summary>
        internal void Release(Qubit qubit)
        {
            Reset(qubit);
            int bit = 1 << Position(qubit);
            var rest = new Complex[amplitudes.Length / 2];
            for (int k = 0; k < rest.Length; k++)
            {
                int low = k & (bit - 1);
                rest[k] = amplitudes[((k - low) << 1) | low];
            }
            amplitudes = rest;
            qubits.Remove(qubit);
        }

        /// <summary>Applies a 2x2 matrix to the target, only where the control (if any) is One.</summary>
        internal void Apply(Complex[,] matrix, Qubit target, Qubit control = null)
        {
            int bit = 1 << Position(target);
            int controlBit = control == null ? 0 : 1 << Position(control);
            for (int k = 0; k < amplitudes.Length; k++)
            {
                if ((k & bit) == 0 && (k & controlBit) == controlBit)
                {
                    Complex a = amplitudes[k], b = amplitudes[k | bit];
                    amplitudes[k] = matrix[0, 0] * a + matrix[0, 1] * b;
                    amplitudes[k | bit] = matrix[1, 0] * a + matrix[1, 1] * b;
                }
            }
        }

        /// <summary>Measures in the Z basis: draws One with its Born probability, then collapses the state.</summary>
        internal Result Measure(Qubit qubit)
        {
            int bit = 1 << Position(qubit);
            double one = Enumerable.Range(0, amplitudes.Length).Where(k => (k & bit) != 0)
                .Sum(k => amplitudes[k].Magnitude * amplitudes[k].Magnitude);
            Result result = random.NextDouble() < one ? Result.One : Result.Zero;
            double norm = Math.Sqrt(result == Result.One ? one : 1 - one);
            for (int k = 0; k < amplitudes.Length; k++)
            {
                amplitudes[k] = ((k & bit) != 0) == (result == Result.One) ? amplitudes[k] / norm : Complex.Zero;
            }
            return result;
        }

        /// <summary>Measures the qubit, leaves it in |0> and gives the result.</summary>
        internal Result Reset(Qubit qubit)
        {
            Result result = Measure(qubit);
            if (result == Result.One)
            {
                Apply(Gates.X, qubit);
            }
            return result;
        }

        /// <summary>Prints each basis state, as the bits of the qubits in allocation order, with its amplitude.</summary>
        internal void Dump()
        {
            for (int k = 0; k < amplitudes.Length; k++)
            {
                string bits = string.Concat(Enumerable.Range(0, qubits.Count).Select(p => (k >> p) & 1));
                Console.WriteLine($"|{bits}>\t{amplitudes[k].Real:0.####} + {amplitudes[k].Imaginary:0.####}i");
            }
        }

        private int Position(Qubit qubit)
        {
            int position = qubits.IndexOf(qubit);
            return position >= 0 ? position : throw new InvalidOperationException("The qubit is not allocated.");
        }
    }

    internal static class Gates
    {
        public static readonly Complex[,] H = { { Math.Sqrt(0.5), Math.Sqrt(0.5) }, { Math.Sqrt(0.5), -Math.Sqrt(0.5) } };
        public static readonly Complex[,] X = { { 0, 1 }, { 1, 0 } };
        public static readonly Complex[,] Z = { { 1, 0 }, { 0, -1 } };
    }
}
