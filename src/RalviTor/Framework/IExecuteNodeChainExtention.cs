/*
 * Fluent builders for node chains. Repeat and Sequence create a chain bound to a MonoBehaviour,
 * and Delay, Wait, Event and Until each append one node. Every method returns what Append returns,
 * so calls can be strung in order, for example this.Sequence().Delay(1f).Event(onDone). Nodes run
 * in the order they are appended.
 */
using System;

namespace RalviTor.Framework
{
    /// <summary>
    /// 使用链式编程，对<see cref="IExecuteNodeChain"/>进行操作
    /// <see cref="IExecuteNodeChain.Append{T}(T)"/>
    /// </summary>
    public static class IExecuteNodeChainExtention
    {
        /// <summary>
        /// 创建一个<see cref="RepeatNodeChain"/>
        /// </summary>
        /// <param name="selfbehaviour">传入的AI Behaviour</param>
        /// <param name="count">循环次数，如果为-1，表示无限循环</param>
        public static IExecuteNodeChain Repeat<T>(this T selfbehaviour, int count = -1) where T : UnityEngine.MonoBehaviour
        {
            // The count is passed through unchanged; the -1 default selects endless looping.
            var repeatChain = new RepeatNodeChain(count);
            // The behaviour is stored as the Executer on the chain before it is returned.
            repeatChain.Executer = selfbehaviour;
            repeatChain.DisposeWhenGameObjDestroyed();
            return repeatChain;
        }

        /// <summary>
        /// 创建一个<see cref="SequenceNodeChain"/>
        /// </summary>
        /// <param name="selfbehaviour">传入的AI Behaviour</param>
        /// <returns></returns>
        public static IExecuteNodeChain Sequence<T>(this T selfbehaviour) where T : UnityEngine.MonoBehaviour
        {
            var sequenceChain = new SequenceNodeChain();
            sequenceChain.Executer = selfbehaviour;
            sequenceChain.DisposeWhenGameObjDestroyed();
            return sequenceChain;
        }

        /// <summary>
        /// 添加一个Delay节点
        /// </summary>
        /// <param name="senfChain"></param>
        /// <param name="seconds">延时时间</param>
        public static IExecuteNodeChain Delay(this IExecuteNodeChain senfChain, float seconds)
        {
            // Appends a DelayNode with no callback, so the chain only waits; Wait below appends an
            // identical node.
            return senfChain.Append(DelayNode.Allocate(seconds, null));
        }

        /// <summary>
        /// 添加一个Delay节点
        /// </summary>
        /// <param name="senfChain"></param>
        /// <param name="seconds">等待时间</param>
        public static IExecuteNodeChain Wait(this IExecuteNodeChain senfChain, float seconds)
        {
            return senfChain.Append(DelayNode.Allocate(seconds, null));
        }

        /// <summary>
        /// 添加一个事件节点
        /// </summary>
        /// <param name="selfChain"></param>
        /// <param name="onEvents">需要执行的事件</param>
        public static IExecuteNodeChain Event(this IExecuteNodeChain selfChain, params Action[] onEvents)
        {
            // onEvents is a params array, so calling Event() with no arguments passes an empty
            // array.
            return selfChain.Append(EventNode.Allocate(onEvents));
        }

        /// <summary>
        /// 添加一个Until节点
        /// </summary>
        /// <param name="selfChain"></param>
        /// <param name="condition"></param>
        public static IExecuteNodeChain Until(this IExecuteNodeChain selfChain, Func<bool> condition)
        {
            return selfChain.Append(UntilNode.Allocate(condition, false));
        }
    }
}
