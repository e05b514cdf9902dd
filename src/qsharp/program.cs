/*
 * Defines seven quantum operations that are each run through an IOperationFactory, which supplies
 * their intrinsics (Allocate, Release, H, M, Z, Message, DumpMachine). Every class follows the
 * same life cycle: the factory builds it, __Init__ resolves the callables it needs into protected
 * properties, and __Body__ then uses them. Three operations print results from a single qubit, and
 * RandomBit and RandomTwoBits return random integers. IsFunctionBalanced takes an oracle as an
 * ICallable and applies it between two Hadamard gates, and the two ApplyOracle operations are
 * oracles it can be given. __DataIn__ and __DataOut__ wrap inputs and outputs as IApplyData, and
 * Run starts an operation on a given factory.
 */
namespace qsharp
{
    using System;
    using Microsoft.Quantum.Diagnostics;
    using Microsoft.Quantum.Intrinsic;
    using Microsoft.Quantum.Simulation.Core;

    /// <summary>
    /// Prints a fixed greeting through the Message callable; it allocates no qubits.
    /// </summary>
    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 8, 18)]
    public class Main : Operation<QVoid, QVoid>, ICallable, IApplyData
    {
        public Main(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "Main";

        string ICallable.FullName => "qsharp.Main";

        protected ICallable<string, QVoid> Message__ { get; set; }

        /// <summary>
        /// Message__ is only set by __Init__, so the factory has to initialise the operation before
        /// this body runs, or the call finds a null property.
        /// </summary>
        public override Func<QVoid, QVoid> __Body__ => (__in__) =>
        {
            Message__.Apply("Hello quantum world!");
            return QVoid.Instance;
        };

        /// <summary>
        /// Looks the callable up by the Message type and stores it under the ICallable&lt;string,
        /// QVoid&gt; interface, which matches the string-in, no-result signature the body uses.
        /// </summary>
        public override void __Init__()
        {
            Message__ = __Factory__.Get<ICallable<string, QVoid>>(typeof(Message));
        }

        public override IApplyData __DataIn__(QVoid data) => data;

        public override IApplyData __DataOut__(QVoid data) => data;

        /// <summary>
        /// Hands the operation type and its QVoid input to the factory, which creates and runs it;
        /// the returned task finishes with QVoid.Instance.
        /// </summary>
        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__)
        {
            return __m__.Run<Main, QVoid, QVoid>(QVoid.Instance);
        }
    }

    /// <summary>
    /// Puts one qubit into superposition, measures it, prints the result, and then dumps the
    /// simulator state after the measurement.
    /// </summary>
    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 18, 25)]
    public class MeasurementDemo : Operation<QVoid, QVoid>, ICallable, IApplyData
    {
        public MeasurementDemo(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "MeasurementDemo";

        string ICallable.FullName => "qsharp.MeasurementDemo";

        protected Allocate Allocate__ { get; set; }

        protected Release Release__ { get; set; }

        protected IUnitary<Qubit> H__ { get; set; }

        protected ICallable<string, QVoid> Message__ { get; set; }

        protected ICallable<Qubit, Result> M__ { get; set; }

        /// <summary>
        /// The DumpMachine callable is kept as a plain ICallable because __Init__ resolves it from
        /// an open generic type.
        /// </summary>
        protected ICallable Microsoft__Quantum__Diagnostics__DumpMachine { get; set; }

        public override Func<QVoid, QVoid> __Body__ => (__in__) =>
        {
            Qubit qubit = Allocate__.Apply();
            // The flag controls the finally block: it stays true on a normal exit so the qubit is
            // released, and the inner catch clears it when any step throws.
            bool releaseQubit = true;
            try
            {
                try
                {
                    H__.Apply(qubit);
                    // The measurement runs while the string is being interpolated, so the printed
                    // text is the Result value of that single M call.
                    Message__.Apply($"{M__.Apply(qubit)}");
                    // This runs after M, so the dump shows the collapsed state, which is either
                    // Zero or One, and not the superposition that H created.
                    Microsoft__Quantum__Diagnostics__DumpMachine.Apply(QVoid.Instance);
                }
                catch
                {
                    // The exception is rethrown unchanged, and because the flag is now false, the
                    // finally block skips Release for this qubit.
                    releaseQubit = false;
                    throw;
                }
            }
            finally
            {
                if (releaseQubit)
                {
                    Release__.Apply(qubit);
                }
            }
            return QVoid.Instance;
        };

        public override void __Init__()
        {
            Allocate__ = __Factory__.Get<Allocate>(typeof(Allocate));
            Release__ = __Factory__.Get<Release>(typeof(Release));
            H__ = __Factory__.Get<IUnitary<Qubit>>(typeof(H));
            Message__ = __Factory__.Get<ICallable<string, QVoid>>(typeof(Message));
            M__ = __Factory__.Get<ICallable<Qubit, Result>>(typeof(M));
            // DumpMachine<> is requested without a type argument and takes QVoid.Instance as its
            // argument in the body.
            Microsoft__Quantum__Diagnostics__DumpMachine = __Factory__.Get<ICallable>(typeof(DumpMachine<>));
        }

        public override IApplyData __DataIn__(QVoid data) => data;

        public override IApplyData __DataOut__(QVoid data) => data;

        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__)
        {
            return __m__.Run<MeasurementDemo, QVoid, QVoid>(QVoid.Instance);
        }
    }

    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 25, 38)]
    public class RandomBitDemo : Operation<QVoid, QVoid>, ICallable, IApplyData
    {
        public RandomBitDemo(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "RandomBitDemo";

        string ICallable.FullName => "qsharp.RandomBitDemo";

        protected Allocate Allocate__ { get; set; }

        protected Release Release__ { get; set; }

        protected IUnitary<Qubit> H__ { get; set; }

        protected ICallable<Qubit, Result> M__ { get; set; }

        protected ICallable<string, QVoid> Message__ { get; set; }

        public override Func<QVoid, QVoid> __Body__ => (__in__) =>
        {
            // QRange(1, bitCount) includes both ends, so the loop makes 100 measurements, with
            // index running from 1 to 100.
            long bitCount = 100L;
            long oneCount = 0L;
            Qubit qubit = Allocate__.Apply();
            bool releaseQubit = true;
            try
            {
                try
                {
                    foreach (long index in new QRange(1L, bitCount))
                    {
                        // The qubit is not reset between passes, but after M it is in Zero or One,
                        // and H puts either state back into an equal superposition, so each pass
                        // is a new 50/50 draw.
                        H__.Apply(qubit);
                        if (M__.Apply(qubit) == Result.One)
                        {
                            oneCount++;
                        }
                    }
                    // For example, 52 ones give the text "52 1s out of 100 bits".
                    Message__.Apply($"{oneCount} 1s out of {bitCount} bits");
                }
                catch
                {
                    releaseQubit = false;
                    throw;
                }
            }
            finally
            {
                if (releaseQubit)
                {
                    Release__.Apply(qubit);
                }
            }
            return QVoid.Instance;
        };

        public override void __Init__()
        {
            Allocate__ = __Factory__.Get<Allocate>(typeof(Allocate));
            Release__ = __Factory__.Get<Release>(typeof(Release));
            H__ = __Factory__.Get<IUnitary<Qubit>>(typeof(H));
            M__ = __Factory__.Get<ICallable<Qubit, Result>>(typeof(M));
            Message__ = __Factory__.Get<ICallable<string, QVoid>>(typeof(Message));
        }

        public override IApplyData __DataIn__(QVoid data) => data;

        public override IApplyData __DataOut__(QVoid data) => data;

        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__)
        {
            return __m__.Run<RandomBitDemo, QVoid, QVoid>(QVoid.Instance);
        }
    }

    /// <summary>
    /// Returns a single random bit as a long: H followed by M gives 0 for Result.Zero and 1 for
    /// Result.One.
    /// </summary>
    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 38, 44)]
    public class RandomBit : Operation<QVoid, long>, ICallable, IApplyData
    {
        public RandomBit(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "RandomBit";

        string ICallable.FullName => "qsharp.RandomBit";

        protected Allocate Allocate__ { get; set; }

        protected Release Release__ { get; set; }

        protected IUnitary<Qubit> H__ { get; set; }

        protected ICallable<Qubit, Result> M__ { get; set; }

        public override Func<QVoid, long> __Body__ => (__in__) =>
        {
            Qubit qubit = Allocate__.Apply();
            bool releaseQubit = true;
            try
            {
                H__.Apply(qubit);
                // The return value is computed first, then the finally block releases the qubit
                // before the value leaves the body.
                return M__.Apply(qubit) == Result.Zero ? 0L : 1L;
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
        };

        public override void __Init__()
        {
            Allocate__ = __Factory__.Get<Allocate>(typeof(Allocate));
            Release__ = __Factory__.Get<Release>(typeof(Release));
            H__ = __Factory__.Get<IUnitary<Qubit>>(typeof(H));
            M__ = __Factory__.Get<ICallable<Qubit, Result>>(typeof(M));
        }

        public override IApplyData __DataIn__(QVoid data) => data;

        /// <summary>
        /// A long is not an IApplyData, so the output is wrapped in a one-element QTuple, while
        /// QVoid inputs pass through as they are.
        /// </summary>
        public override IApplyData __DataOut__(long data) => new QTuple<long>(data);

        public static System.Threading.Tasks.Task<long> Run(IOperationFactory __m__)
        {
            return __m__.Run<RandomBit, QVoid, long>(QVoid.Instance);
        }
    }

    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 44, 48)]
    public class RandomTwoBits : Operation<QVoid, long>, ICallable, IApplyData
    {
        public RandomTwoBits(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "RandomTwoBits";

        string ICallable.FullName => "qsharp.RandomTwoBits";

        protected ICallable<QVoid, long> RandomBit__ { get; set; }

        public override Func<QVoid, long> __Body__ => (__in__) =>
        {
            // C# evaluates left to right, so the first RandomBit call gives the high bit. For
            // example, 1 then 0 gives 1*2+0 = 2, and the possible results are 0 to 3.
            return RandomBit__.Apply(QVoid.Instance) * 2L + RandomBit__.Apply(QVoid.Instance);
        };

        public override void __Init__()
        {
            RandomBit__ = __Factory__.Get<ICallable<QVoid, long>>(typeof(RandomBit));
        }

        public override IApplyData __DataIn__(QVoid data) => data;

        public override IApplyData __DataOut__(long data) => new QTuple<long>(data);

        public static System.Threading.Tasks.Task<long> Run(IOperationFactory __m__)
        {
            return __m__.Run<RandomTwoBits, QVoid, long>(QVoid.Instance);
        }
    }

    /// <summary>
    /// An oracle that leaves its qubit unchanged; given to IsFunctionBalanced, H followed by H
    /// restores the starting state, so M gives Zero and the result is false.
    /// </summary>
    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 48, 50)]
    public class ApplyOracleConstzero : Operation<Qubit, QVoid>, ICallable, IApplyData
    {
        public ApplyOracleConstzero(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "ApplyOracleConstzero";

        string ICallable.FullName => "qsharp.ApplyOracleConstzero";

        public override Func<Qubit, QVoid> __Body__ => (__in__) =>
        {
            // The input qubit is ignored and no gate is applied.
            return QVoid.Instance;
        };

        public override void __Init__()
        {
        }

        public override IApplyData __DataIn__(Qubit data) => data;

        public override IApplyData __DataOut__(QVoid data) => data;

        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, Qubit x)
        {
            return __m__.Run<ApplyOracleConstzero, Qubit, QVoid>(x);
        }
    }

    /// <summary>
    /// An oracle that applies Z to its qubit.
    /// </summary>
    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 50, 54)]
    public class ApplyOracleIdentity : Operation<Qubit, QVoid>, ICallable, IApplyData
    {
        public ApplyOracleIdentity(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "ApplyOracleIdentity";

        string ICallable.FullName => "qsharp.ApplyOracleIdentity";

        protected IUnitary<Qubit> Z__ { get; set; }

        public override Func<Qubit, QVoid> __Body__ => (__in__) =>
        {
            Qubit x = __in__;
            // Between the two H gates in IsFunctionBalanced, Z acts like a bit flip (H Z H = X),
            // so the qubit ends up in One and the result is true.
            Z__.Apply(x);
            return QVoid.Instance;
        };

        public override void __Init__()
        {
            Z__ = __Factory__.Get<IUnitary<Qubit>>(typeof(Z));
        }

        public override IApplyData __DataIn__(Qubit data) => data;

        public override IApplyData __DataOut__(QVoid data) => data;

        public static System.Threading.Tasks.Task<QVoid> Run(IOperationFactory __m__, Qubit x)
        {
            return __m__.Run<ApplyOracleIdentity, Qubit, QVoid>(x);
        }
    }

    /// <summary>
    /// Decides which of two cases an oracle belongs to using one qubit and a single oracle call:
    /// the oracle is applied between two H gates, and the measurement picks the answer.
    /// </summary>
    [SourceLocation("C:\\code\\qsharp\\Program.qs", OperationFunctor.Body, 54, 62)]
    public class IsFunctionBalanced : Operation<ICallable, bool>, ICallable, IApplyData
    {
        public IsFunctionBalanced(IOperationFactory m) : base(m)
        {
        }

        string ICallable.Name => "IsFunctionBalanced";

        string ICallable.FullName => "qsharp.IsFunctionBalanced";

        protected Allocate Allocate__ { get; set; }

        protected Release Release__ { get; set; }

        protected IUnitary<Qubit> H__ { get; set; }

        protected ICallable<Qubit, Result> M__ { get; set; }

        public override Func<ICallable, bool> __Body__ => (__in__) =>
        {
            ICallable oracle = __in__;
            Qubit qubit = Allocate__.Apply();
            bool releaseQubit = true;
            try
            {
                // Trace: the qubit starts in Zero and H makes it a superposition. An oracle that
                // does nothing lets the second H bring it back to Zero, giving false. An oracle
                // applying Z flips the relative phase, so the second H gives One and the result is
                // true.
                H__.Apply(qubit);
                oracle.Apply(qubit);
                H__.Apply(qubit);
                // Any result other than Zero counts as balanced.
                return M__.Apply(qubit) != Result.Zero;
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
        };

        public override void __Init__()
        {
            Allocate__ = __Factory__.Get<Allocate>(typeof(Allocate));
            Release__ = __Factory__.Get<Release>(typeof(Release));
            H__ = __Factory__.Get<IUnitary<Qubit>>(typeof(H));
            M__ = __Factory__.Get<ICallable<Qubit, Result>>(typeof(M));
        }

        /// <summary>
        /// The oracle argument is wrapped in a QTuple because a bare ICallable is not passed as
        /// IApplyData, unlike the Qubit inputs of the oracle classes.
        /// </summary>
        public override IApplyData __DataIn__(ICallable data) => new QTuple<ICallable>(data);

        public override IApplyData __DataOut__(bool data) => new QTuple<bool>(data);

        /// <summary>
        /// The oracle must take a single Qubit, because the body applies it to exactly one
        /// allocated qubit.
        /// </summary>
        public static System.Threading.Tasks.Task<bool> Run(IOperationFactory __m__, ICallable oracle)
        {
            return __m__.Run<IsFunctionBalanced, ICallable, bool>(oracle);
        }
    }
}
