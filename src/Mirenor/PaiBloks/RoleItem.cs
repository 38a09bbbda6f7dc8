// One character of the series display: it comes out of a corner to a spot beside the frame and goes back to that corner.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.PaiBloks
{
    public class RoleItem : MonoBehaviour
    {
        private const float MoveDuration = 0.5f;

        private PosType mRoleType;

        // The corner the character came from (the quarter of its parent where it started).
        public PosType GetRoleType
        {
            get { return mRoleType; }
        }

        public void SetData(Sprite sprite)
        {
            GetComponent<Image>().sprite = sprite;
        }

        public void SetPos(Vector3 pos)
        {
            transform.DOKill();
            transform.position = pos;
            mRoleType = ToPosType(pos);
        }

        public void MoveToTarget(Vector3 target)
        {
            transform.DOKill();
            transform.DOMove(target, MoveDuration);
        }

        public void MoveToTarget(Vector3 from, Vector3 target)
        {
            SetPos(from);
            transform.DOMove(target, MoveDuration);
        }

        // A character on the left spots faces right, towards the frame; on the right spots it is mirrored.
        public void UpdateRoleView(bool isLeftSpot = true)
        {
            transform.localScale = new Vector3(isLeftSpot ? 1 : -1, 1, 1);
        }

        private PosType ToPosType(Vector3 pos)
        {
            Vector3 center = transform.parent.position;
            if (pos.x < center.x)
            {
                return pos.y > center.y ? PosType.LeftUp : PosType.LeftDown;
            }
            return pos.y > center.y ? PosType.RightUp : PosType.RightDown;
        }
    }
}
