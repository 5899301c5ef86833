// Stands in for the CYDAVIK.Promises library.
using System;

namespace CYDAVIK.Promises.V1.Interfaces
{
	public interface IPromise<T>
	{
		IPromise<T> Then(Action<T> onKept);
		IPromise<T> Catch(Action<T> onBroken);
	}

	public class Promise<T>(bool kept, T value) : IPromise<T>
	{
		public IPromise<T> Then(Action<T> onKept)
		{
			if (kept)
				onKept(value);
			return this;
		}

		public IPromise<T> Catch(Action<T> onBroken)
		{
			if (!kept)
				onBroken(value);
			return this;
		}
	}
}
