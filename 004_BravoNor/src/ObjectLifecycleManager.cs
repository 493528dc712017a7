using UnityEngine;

namespace BravoNor
{
    public interface ObjectLifecycleManager
    {
	/// <summary>
	/// Object here is UnityEngine.Object, not System.Object.
	/// </summary>
	void Destroy(Object obj);
    }
}
