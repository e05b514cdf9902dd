// Stands in for the Quantum Development Kit runtime and full-state simulator, which no registry here serves.
// The core types that the generated operations name, with only the members they use.
namespace Microsoft.Quantum.Simulation.Core
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public enum OperationFunctor
    {
        Body,
    }

    /// <summary>Where an operation stands in its .qs source; nothing here reads it.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SourceLocationAttribute : Attribute
    {
        public SourceLocationAttribute(string file, OperationFunctor functor, int startLine, int endLine)
        {
        }
    }

    public interface IApplyData
    {
        IEnumerable<Qubit> Qubits { get; }
    }

    public interface ICallable
    {
        string Name { get; }

        string FullName { get; }

        object Apply(object args);
    }

    public interface ICallable<I, O> : ICallable
    {
        O Apply(I args);
    }

    public interface IUnitary<T> : ICallable<T, QVoid>
    {
    }

    public interface IOperationFactory
    {
        T Get<T>(Type type);

        Task<O> Run<T, I, O>(I args);
    }

    /// <summary>Lets the factory run __Init__ on an operation whatever its input and output types.</summary>
    internal interface IInitialized
    {
        void __Init__();
    }

    /// <summary>
    /// The base of every operation. The factory builds it, then runs __Init__ before the body is applied.
    /// </summary>
    public abstract class Operation<I, O> : ICallable<I, O>, IApplyData, IInitialized
    {
        public Operation(IOperationFactory m)
        {
            __Factory__ = m;
        }

        public IOperationFactory __Factory__ { get; }

        public abstract Func<I, O> __Body__ { get; }

        string ICallable.Name => GetType().Name;

        string ICallable.FullName => GetType().FullName;

        /// <summary>An operation holds no qubits of its own.</summary>
        IEnumerable<Qubit> IApplyData.Qubits => Enumerable.Empty<Qubit>();

        public virtual void __Init__()
        {
        }

        public virtual IApplyData __DataIn__(I data) => data as IApplyData ?? new QTuple<I>(data);

        public virtual IApplyData __DataOut__(O data) => data as IApplyData ?? new QTuple<O>(data);

        public O Apply(I args) => __Body__(args);

        object ICallable.Apply(object args) => Apply((I)args);
    }

    public class QVoid : IApplyData
    {
        public static readonly QVoid Instance = new QVoid();

        private QVoid()
        {
        }

        IEnumerable<Qubit> IApplyData.Qubits => Enumerable.Empty<Qubit>();
    }

    /// <summary>A qubit handed out by the simulator; its Id is reused once it is released.</summary>
    public class Qubit : IApplyData
    {
        public Qubit(int id)
        {
            Id = id;
        }

        public int Id { get; }

        IEnumerable<Qubit> IApplyData.Qubits => new[] { this };
    }

    public enum Result
    {
        Zero,
        One,
    }

    /// <summary>The whole numbers from start to end, both included.</summary>
    public class QRange : IEnumerable<long>
    {
        private readonly long start;
        private readonly long end;

        public QRange(long start, long end)
        {
            this.start = start;
            this.end = end;
        }

        public IEnumerator<long> GetEnumerator()
        {
            for (long i = start; i <= end; i++)
            {
                yield return i;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class QTuple<T> : IApplyData
    {
        public QTuple(T data)
        {
            Data = data;
        }

        public T Data { get; }

        IEnumerable<Qubit> IApplyData.Qubits => (Data as IApplyData)?.Qubits ?? Enumerable.Empty<Qubit>();
    }

    public interface IQArray<T> : IEnumerable<T>
    {
        T this[long index] { get; }
    }

    public class QArray<T> : IQArray<T>
    {
        private readonly T[] items;

        public QArray(IEnumerable<T> items)
        {
            this.items = items.ToArray();
        }

        public T this[long index] => items[index];

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
