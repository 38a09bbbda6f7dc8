// Frames 3D models with the camera of the scene on show (the build, the parts viewer, the unlock and detail models).
using DG.Tweening;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks.Common
{
    public class PBCameraData
    {
        public Vector3 ResultCameraPosOffset;
    }

    public class PBCamManager : PTSingleton<PBCamManager>
    {
        private const float MoveDuration = 0.5f;

        private Camera mCamera;
        private PBCameraData mCameraData;

        public void Init(Camera camera, PBCameraData cameraData)
        {
            mCamera = camera;
            mCameraData = cameraData ?? new PBCameraData();
        }

        // Backs the camera away from the bounds' centre along its line of sight until the bounds' sphere fills the
        // view (the distance times offset), then adds the camera data's offset; animated when not immediate.
        public void MoveToShowAll(Bounds bounds, bool isImmediate = true, float offset = 1f)
        {
            Transform camTrans = mCamera.transform;
            float distance = bounds.size.magnitude * 0.5f / Mathf.Sin(mCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) * offset;
            Vector3 pos = bounds.center - camTrans.forward * distance + mCameraData.ResultCameraPosOffset;
            camTrans.DOKill();
            if (isImmediate)
            {
                camTrans.position = pos;
            }
            else
            {
                camTrans.DOMove(pos, MoveDuration);
            }
        }
    }
}
