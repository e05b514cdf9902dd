#pragma warning disable 1591

namespace HostPython
{
    using System;
    using Microsoft.Quantum.Simulation.Core;

    [SourceLocation("C:\\code\\qsharp\\HostPython.qs", OperationFunctor.Body, 6, -1)]
    public class RandomBit : Operation<QVoid, System.Int64>, ICallable
    {
        public RandomBit(IOperationFactory m) : base(m)
        {
        }

        String ICallable.Name => "RandomBit";
        String ICallable.FullName => "HostPython.RandomBit";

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

        protected ICallable<Qubit, Result> Microsoft__Quantum__Measurement__MResetZ
        {
            get;
            set;
        }

        public override Func<QVoid, System.Int64> __Body__ => (__in__) =>
        {
            var qubit = Allocate__.Apply();
            var releaseQubit = true;
            try
            {
                H__.Apply(qubit);
                return (Microsoft__Quantum__Measurement__MResetZ.Apply(qubit)==Result.Zero)?(0L):(1L);
            }
            catch
            {
                releaseQubit = false;
                throw;
            }
            finally
            {
                if (releaseQubit)
                {
                    Release__.Apply(qubit);
                }
            }
        }
        ;
        public override void __Init__()
        {
            this.Allocate__ = this.__Factory__.Get<global::Microsoft.Quantum.Intrinsic.Allocate>(typeof(global::Microsoft.Quantum.Intrinsic.Allocate));
            this.Release__ = this.__Factory__.Get<global::Microsoft.Quantum.Intrinsic.Release>(typeof(global::Microsoft.Quantum.Intrinsic.Release));
            this.H__ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.IUnitary<Qubit>>(typeof(global::Microsoft.Quantum.Intrinsic.H));
            this.Microsoft__Quantum__Measurement__MResetZ = this.__Factory__.Get<global::Microsoft.Quantum.Simulation.Core.ICallable<Qubit, Result>>(typeof(global::Microsoft.Quantum.Measurement.MResetZ));
        }

        public override IApplyData __DataIn__(QVoid data) => data;
        public override IApplyData __DataOut__(System.Int64 data) => new QTuple<System.Int64>(data);
        /// <summary>
        ///  Return a task which can execute this operation on the simulator given.
        ///  Given mock implementations of nested callables if needed.
        /// </summary>
        public static System.Threading.Tasks.Task<System.Int64> Run(IOperationFactory __m__)
        {
            return __m__.Run<RandomBit, QVoid, System.Int64>(QVoid.Instance);
        }
    }
}
