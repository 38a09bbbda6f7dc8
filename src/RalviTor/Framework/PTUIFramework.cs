/*
 * Defines two message types for the framework's messaging. Each passes its event id to the PTMsg
 * base and carries one extra value, a bool flag or an IExecuteNode.
 */
using UnityEngine;

namespace RalviTor.Framework {
	/// <summary>
	/// 有声音的消息
	/// </summary>
	public class AudioMsgWithBool : PTMsg
	{

		/// <summary>
		/// Public and writable, so receivers may read or change it after construction.
		/// </summary>
		public bool on;

		/// <summary>
		/// Initializes a new instance of the <see cref="AudioMsgWithBool"/> class.
		/// </summary>
		/// <param name="eventId">Event identifier.</param>
		/// <param name="on">On.</param>
		public AudioMsgWithBool(ushort eventId, bool on)
			: base(eventId)
		{
			this.on = on;
		}
	}

	/// <summary>
	/// 有声音的消息
	/// </summary>
	public class AudioMsgWithNode : PTMsg
	{

		/// <summary>
		/// Stored exactly as passed; the constructor does not check for null.
		/// </summary>
		public IExecuteNode Node;

		/// <summary>
		/// Initializes a new instance of the <see cref="AudioMsgWithNode"/> class.
		/// </summary>
		/// <param name="eventId">Event identifier.</param>
		/// <param name="node">Node.</param>
		public AudioMsgWithNode(ushort eventId, IExecuteNode node)
			: base(eventId)
		{
			this.Node = node;
		}
	}
}
