/*
 * Runs single nodes as coroutines on a MonoBehaviour. Execute resets a finished node, then calls
 * its Execute(deltaTime) once per frame until it returns true. ExecuteNode starts that loop, and
 * Delay uses it to run an action after a given time.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RalviTor.Framework
{
    /// <summary>
    /// <see cref="IExecuteNode"/>的扩展方法
    /// </summary>
    public static class IExecuteNodeExtension
    {
        /// <summary>
        /// 在某一个MonoBehaviour上执行一个Node
        /// </summary>
        /// <param name="selBehaviour">执行的MonoBehaviour脚本</param>
        /// <param name="commandNode">需要执行的Node</param>
        public static T ExecuteNode<T>(this T selBehaviour, IExecuteNode commandNode) where T : UnityEngine.MonoBehaviour
        {
            // The coroutine belongs to selBehaviour, so Unity stops it if that object is
            // deactivated or destroyed.
            selBehaviour.StartCoroutine(commandNode.Execute());
            return selBehaviour;
        }

        /// <summary>
        /// 执行一个DelayCommand，命令执行完之后，执行delayEvent
        /// 该方法可大幅度简化延时执行方法的书写，增加可读性，避免了传统GameTimer由于Pause而引起的回调问题
        /// </summary>
        /// <param name="selfBehaviour"></param>
        /// <param name="seconds">多长时间之后执行delayEvent</param>
        public static void Delay<T>(this T selfBehaviour, float seconds, Action delayEvent) where T : UnityEngine.MonoBehaviour
        {
            // Example: this.Delay(2f, onDone) calls onDone once DelayNode reports done, about 2
            // seconds of frame time later.
            selfBehaviour.ExecuteNode(DelayNode.Allocate(seconds, delayEvent));
        }

        /// <summary>
        /// 执行该节点
        /// </summary>
        public static IEnumerator Execute(this IExecuteNode selfNode)
        {
            if (selfNode.Finished)
            {
                // The reset lets a node that already ran be executed again from its start.
                selfNode.Reset();
            }

            // Each frame's deltaTime is passed in; a node that returns true on its first call ends
            // without yielding.
            while (!selfNode.Execute(UnityEngine.Time.deltaTime))
            {
                yield return null;
            }
        }
    }
}
