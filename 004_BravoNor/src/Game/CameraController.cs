/*
 * Hands out camera control to one holder at a time. Awake records the starting camera position.
 * Acquiring a handle turns off the resizer's fixed size and releases any previous handle.
 * Returning the current handle turns the fixed size back on, resizes the camera and restores the
 * recorded position.
 */
using UnityEngine;

namespace BravoNor.Game
{
	public class CameraController : MonoBehaviour
	{
		private CameraResizer Resizer;
		private CameraHandle CurrentHandle;
		private Camera Camera;
		private Vector3 DesiredCameraPosition;
		
		public void Awake()
		{
			this.Camera = Camera.main;
			this.Resizer = this.Camera.GetComponent<CameraResizer>();
			this.DesiredCameraPosition = this.Camera.transform.position;
		}

		public CameraHandle AcquireHandle()
		{
			this.Resizer.FixCameraSize = false;
			if(this.CurrentHandle != null)
			{
				this.CurrentHandle.Release();
				this.CurrentHandle = null;
			}
			// The new handle receives the resizer's fixed size as it is when the handle is
			// acquired.
			CameraHandle handle = new CameraHandle(this.Camera, this.Resizer.GetFixedSize());
			this.CurrentHandle = handle;
			return handle;
		}

		public void ReturnHandle(CameraHandle handle)
		{
			// A handle that was already replaced is ignored, so a stale holder cannot undo the
			// current holder's camera state.
			if(this.CurrentHandle != handle)
			{
				return;
			}
			this.CurrentHandle = null;
			this.Resizer.FixCameraSize = true;
            this.Resizer.UpdateCameraOrthographicSize();
			this.Camera.transform.position = this.DesiredCameraPosition;
		}
	}
}
