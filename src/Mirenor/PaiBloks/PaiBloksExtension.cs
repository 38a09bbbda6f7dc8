// Second names the app's code uses for framework helpers: InvokeSafely is FuncOrActionOrEventExtension.InvokeGracefully, GetCom is GetComponent.
using System;
using RalviTor.Framework;
using UnityEngine;

namespace Mirenor.PaiBloks
{
    public static class PaiBloksExtension
    {
        public static void InvokeSafely(this Action selfAction)
        {
            selfAction.InvokeGracefully();
        }

        public static void InvokeSafely<T>(this Action<T> selfAction, T t)
        {
            selfAction.InvokeGracefully(t);
        }

        public static T GetCom<T>(this GameObject selfObj) where T : Component
        {
            return selfObj.GetComponent<T>();
        }
    }
}
