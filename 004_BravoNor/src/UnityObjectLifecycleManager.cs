/*
 * Creates one shared instance on the first GetInstance call and passes Destroy on to Unity's
 * Object.Destroy.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace BravoNor
{
    [ExcludeFromCodeCoverage]
    public class UnityObjectLifecycleManager : ObjectLifecycleManager
    {
	private static UnityObjectLifecycleManager Instance = null;

	public static ObjectLifecycleManager GetInstance()
	{
	    if (Instance == null) Instance = new UnityObjectLifecycleManager();
	    return Instance;
	}

	public void Destroy(Object obj)
	{
	    Object.Destroy(obj);
	}
    }
}
