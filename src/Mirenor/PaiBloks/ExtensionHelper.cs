/*
 * Extension helpers that turn a texture into a sprite, turn int lists into string lists or arrays,
 * set one local Euler angle, and take the midpoint of two points.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mirenor.PaiBloks
{
    public static class ExtensionHelper {

        public static Sprite CreateSprite(this Texture texture) {
            // The sprite covers the whole texture and has its pivot at the centre; the `as` cast
            // turns any texture that is not a Texture2D into null.
            return Sprite.Create(texture as Texture2D, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        public static List<string> ToStringList(this List<int> list) {
            List<string> strList = new List<string>();
            foreach(int idNum in list) {
                strList.Add(idNum.ToString());
            }
            return strList;
        }

        public static string[] ToStringArray(this List<int> list) {
            // ToStringList's foreach would throw on a null list; here a null list returns null
            // instead.
            if(list == null) {
                return null;
            }
            return list.ToStringList().ToArray();
        }

        public static void SetLocalEulerX(this Transform trans, float x)
        {
            // localEulerAngles hands back a Vector3 value, so the change is made on that copy and
            // written back; the other two axes keep their current values.
            Vector3 euler = trans.localEulerAngles;
            euler.x = x;
            trans.localEulerAngles = euler;
        }
        public static void SetLocalEulerY(this Transform trans, float Y)
        {
            Vector3 euler = trans.localEulerAngles;
            euler.y = Y;
            trans.localEulerAngles = euler;
        }
        public static void SetLocalEulerZ(this Transform trans, float z)
        {
            Vector3 euler = trans.localEulerAngles;
            euler.z = z;
            trans.localEulerAngles = euler;
        }

        public static Vector3 GetCenter(this Vector3 vet, Vector3 target)
        {
            // Midpoint of the two points: (0,0,0) and (2,4,6) give (1,2,3).
            return new Vector3(vet.x + target.x, vet.y + target.y, vet.z + target.z) / 2;
        }
    }
}
