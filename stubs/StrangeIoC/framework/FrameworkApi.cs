// Stand-in for StrangeIoC: strange.framework.api, the generic binder/binding contracts.
using System;

namespace strange.framework.api
{
	public interface IBinding
	{
		object key { get; }
		object name { get; }
		IBinding To<T>();
		IBinding To(object value);
	}

	public interface IBinder
	{
		IBinding Bind<T>();
	}
}
