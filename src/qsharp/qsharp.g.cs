#pragma warning disable 1591

namespace qsharp
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Quantum.Simulation.Core;

    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 62, 67)]
    public class DeutschAlgorithm : Operation<QVoid, QVoid>, ICallable
    {
        public DeutschAlgorithm(IOperationFactory m) : base(m)
        {
        }

        String ICallable.Name => "DeutschAlgorithm";
        String ICallable.FullName => "qsharp.DeutschAlgorithm";

        protected ICallable<System.String, QVoid> Message__
        {
            get;
            set;
        }

        protected ICallable<ICallable, System.Boolean> IsFunctionBalanced__
        {
            get;
            set;
        }

        protected ICallable<Qubit, QVoid> ApplyOracleConstzero__
        {
            get;
            set;
        }

        protected ICallable<Qubit, QVoid> ApplyOracleIdentity__
        {
            get;
            set;
        }

        public override Func<QVoid, QVoid> __Body__ => (__in__) =>
        {
            Message__.Apply($"{IsFunctionBalanced__.Apply(ApplyOracleConstzero__)}");
            Message__.Apply($"{IsFunctionBalanced__.Apply(ApplyOracleIdentity__)}");

            return QVoid.Instance;
        }
        ;
        public override void __Init__()
        {
            this.Message__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<System.String, QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.Message));
            this.IsFunctionBalanced__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<ICallable, System.Boolean>>(typeof(global::qsharp.IsFunctionBalanced));
            this.ApplyOracleConstzero__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, QVoid>>(typeof(global::qsharp.ApplyOracleConstzero));
            this.ApplyOracleIdentity__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, QVoid>>(typeof(global::qsharp.ApplyOracleIdentity));
        }

        public override IApplyData __DataIn__(QVoid data) => data;
        public override IApplyData __DataOut__(QVoid data) => data;
        /// <summary>
        ///  Return a task which can execute this operation on the simulator given.
        ///  Given mock implementations of nested callables if needed.
        /// </summary>
        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__)
        {
            return __m__.Run<DeutschAlgorithm, QVoid, QVoid>(QVoid.Instance);
        }
    }

    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 68, 87)]
    public class Teleport : Operation<(Qubit,Qubit), QVoid>, ICallable
    {
        public Teleport(IOperationFactory m) : base(m)
        {
        }

        String ICallable.Name => "Teleport";
        String ICallable.FullName => "qsharp.Teleport";

        protected global::Microsoft.Quantum.Intrinsic.Allocate Allocate__
        {
            get;
            set;
        }

        protected global::Microsoft.Quantum.Intrinsic.Release Release__
        {
            get;
            set;
        }

        protected IUnitary<Qubit> H__
        {
            get;
            set;
        }

        protected IUnitary<(Qubit,Qubit)> CNOT__
        {
            get;
            set;
        }

        protected ICallable<Qubit, Result> M__
        {
            get;
            set;
        }

        protected IUnitary<Qubit> Z__
        {
            get;
            set;
        }

        protected IUnitary<Qubit> X__
        {
            get;
            set;
        }

        protected ICallable<Qubit, QVoid> Reset__
        {
            get;
            set;
        }

        public override Func<(Qubit,Qubit), QVoid> __Body__ => (__in__) =>
        {
            var (msg,there) = __in__;
            var register = Allocate__.Apply(1L);
            var releaseQubits = true;
            try
            {
                var source = register[0L];
                H__.Apply(source);
                CNOT__.Apply((source, there));
                CNOT__.Apply((msg, source));
                H__.Apply(msg);
                if (M__.Apply(msg) == Result.One)
                {
                    Z__.Apply(there);
                }
                if (M__.Apply(source) == Result.One)
                {
                    X__.Apply(there);
                }

                Reset__.Apply(source);
            }
            catch
            {
                releaseQubits = false;
                throw;
            }
            finally
            {
                if (releaseQubits)
                {
                    Release__.Apply(register);
                }
            }

            return QVoid.Instance;
        }
        ;
        public override void __Init__()
        {
            this.Allocate__ = this.__Factory__.Get<global::Microsoft.Quantum.Intrinsic.Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            this.Release__ = this.__Factory__.Get<global::Microsoft.Quantum.Intrinsic.Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            this.H__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.H));
            this.CNOT__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<(Qubit,Qubit)>>(typeof(global::Microsoft.Quantum.Intrinsic.CNOT));
            this.M__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, Result>>(typeof(global::Microsoft.Quantum.Intrinsic.M));
            this.Z__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.Z));
            this.X__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.X));
            this.Reset__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.Reset));
        }

        public override IApplyData __DataIn__((Qubit,Qubit) data) => new In(data);
        public override IApplyData __DataOut__(QVoid data) => data;
        /// <summary>
        ///  Return a task which can execute this operation on the simulator given.
        ///  Given mock implementations of nested callables if needed.
        /// </summary>
        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, Qubit msg, Qubit there)
        {
            return __m__.Run<Teleport, (Qubit,Qubit), QVoid>((msg, there));
        }

        public class In : QTuple<(Qubit,Qubit)> , IApplyData
        {
            public In((Qubit,Qubit) data) : base(data)
            {
            }

            IEnumerable<Qubit> IApplyData.Qubits 
            {
                get
                {
                    yield return this.Data.Item1;
                    yield return this.Data.Item2;
                    
                }
            }
        }
    }

    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 88, -1)]
    public class TeleportClassicalMessage : Operation<System.Boolean, System.Boolean>, ICallable
    {
        public TeleportClassicalMessage(IOperationFactory m) : base(m)
        {
        }

        String ICallable.Name => "TeleportClassicalMessage";
        String ICallable.FullName => "qsharp.TeleportClassicalMessage";

        protected global::Microsoft.Quantum.Intrinsic.Allocate Allocate__
        {
            get;
            set;
        }

        protected global::Microsoft.Quantum.Intrinsic.Release Release__
        {
            get;
            set;
        }

        protected IUnitary<Qubit> X__
        {
            get;
            set;
        }

        protected ICallable<(Qubit,Qubit), QVoid> Teleport__
        {
            get;
            set;
        }

        protected ICallable<Qubit, Result> M__
        {
            get;
            set;
        }

        protected ICallable<IQArray<Qubit>, QVoid> ResetAll__
        {
            get;
            set;
        }

        public override Func<System.Boolean, System.Boolean> __Body__ => (__in__) =>
        {
            var message = __in__;
            var output = false;
            var register = Allocate__.Apply(2L);
            var releaseQubits = true;
            try
            {
                var source = register[0L];
                var there = register[1L];
                if (message)
                {
                    X__.Apply(source);
                }
                Teleport__.Apply((source, there));
                if (M__.Apply(there) == Result.One)
                {
                    output = true;
                }
                ResetAll__.Apply(register);
            }
            catch
            {
                releaseQubits = false;
                throw;
            }
            finally
            {
                if (releaseQubits)
                {
                    Release__.Apply(register);
                }
            }

            return output;
        }
        ;
        public override void __Init__()
        {
            this.Allocate__ = this.__Factory__.Get<global::Microsoft.Quantum.Intrinsic.Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            this.Release__ = this.__Factory__.Get<global::Microsoft.Quantum.Intrinsic.Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            this.X__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.X));
            this.Teleport__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<(Qubit,Qubit), QVoid>>(typeof(global::qsharp.Teleport));
            this.M__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, Result>>(typeof(global::Microsoft.Quantum.Intrinsic.M));
            this.ResetAll__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<IQArray<Qubit>, QVoid>>(typeof(global::Microsoft.Quantum.Intrinsic.ResetAll));
        }

        public override IApplyData __DataIn__(System.Boolean data) => new QTuple<System.Boolean>(data);
        public override IApplyData __DataOut__(System.Boolean data) => new QTuple<System.Boolean>(data);
        /// <summary>
        ///  Return a task which can execute this operation on the simulator given.
        ///  Given mock implementations of nested callables if needed.
        /// </summary>
        public static System.Threading.Tasks.Task<System.Boolean> Run(IOperationFactory __m__, System.Boolean message)
        {
            return __m__.Run<TeleportClassicalMessage, System.Boolean, System.Boolean>(message);
        }
    }
}
