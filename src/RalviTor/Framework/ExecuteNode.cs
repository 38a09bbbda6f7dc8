// Execute nodes: steps that are driven once per frame with the frame's delta time until they report finished, and chains of them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RalviTor.Framework {
	public interface IExecuteNode {
		bool Finished { get; }
		void Reset();
		// Advances the node by dt seconds; true once it has finished.
		bool Execute(float dt);
	}

	// OnBegin runs on the first Execute, then OnExecute on every Execute until the node sets Finished.
	public class ProcessNode : IExecuteNode {
		private bool mBegun;

		public bool Finished { get; protected set; }

		public virtual void Reset() {
			mBegun = false;
			Finished = false;
		}

		public bool Execute(float dt) {
			if (!mBegun) {
				mBegun = true;
				OnBegin();
			}
			if (!Finished) {
				OnExecute(dt);
			}
			return Finished;
		}

		protected virtual void OnBegin() {
		}

		protected virtual void OnExecute(float dt) {
		}
	}

	public class DelayNode : ProcessNode {
		public Action OnEndedCallback;

		private readonly float mDelaySeconds;
		private float mElapsed;

		public DelayNode(float delaySeconds) {
			mDelaySeconds = delaySeconds;
		}

		public static DelayNode Allocate(float delaySeconds, Action onEndedCallback) {
			return new DelayNode(delaySeconds) { OnEndedCallback = onEndedCallback };
		}

		public override void Reset() {
			base.Reset();
			mElapsed = 0;
		}

		protected override void OnExecute(float dt) {
			mElapsed += dt;
			if (mElapsed >= mDelaySeconds) {
				Finished = true;
				OnEndedCallback.InvokeGracefully();
			}
		}
	}

	public class EventNode : ProcessNode {
		private Action[] mEvents;

		public static EventNode Allocate(params Action[] events) {
			return new EventNode { mEvents = events };
		}

		protected override void OnExecute(float dt) {
			foreach (var onEvent in mEvents) {
				onEvent.InvokeGracefully();
			}
			Finished = true;
		}
	}

	// Finishes in the first frame where the condition differs from invert (with invert false: where it is true).
	public class UntilNode : ProcessNode {
		private Func<bool> mCondition;
		private bool mInvert;

		public static UntilNode Allocate(Func<bool> condition, bool invert) {
			return new UntilNode { mCondition = condition, mInvert = invert };
		}

		protected override void OnExecute(float dt) {
			Finished = mCondition() != mInvert;
		}
	}

	public interface IExecuteNodeChain : IExecuteNode {
		MonoBehaviour Executer { set; }
		IExecuteNodeChain Append(IExecuteNode node);
		void DisposeWhenGameObjDestroyed();
	}

	// Runs its nodes one after another, one node step per frame. Given an Executer, it runs itself there as a
	// coroutine from the next frame on (after the nodes have been appended), which ends with the executer's object.
	public class SequenceNodeChain : IExecuteNodeChain {
		protected readonly List<IExecuteNode> mNodes = new List<IExecuteNode>();
		protected int mIndex;

		public bool Finished {
			get { return mIndex >= mNodes.Count; }
		}

		public MonoBehaviour Executer {
			set {
				value.StartCoroutine(Run());
			}
		}

		public IExecuteNodeChain Append(IExecuteNode node) {
			mNodes.Add(node);
			return this;
		}

		// Nothing to do: the coroutine already stops when the executer's object is destroyed.
		public void DisposeWhenGameObjDestroyed() {
		}

		public virtual void Reset() {
			mIndex = 0;
			foreach (var node in mNodes) {
				node.Reset();
			}
		}

		public virtual bool Execute(float dt) {
			if (!Finished && mNodes[mIndex].Execute(dt)) {
				mIndex++;
			}
			return Finished;
		}

		private IEnumerator Run() {
			yield return null;
			while (!Execute(Time.deltaTime)) {
				yield return null;
			}
		}
	}

	// Runs the sequence count times (-1: endlessly).
	public class RepeatNodeChain : SequenceNodeChain {
		private readonly int mRepeatCount;
		private int mRunCount;

		public RepeatNodeChain(int repeatCount) {
			mRepeatCount = repeatCount;
		}

		public override void Reset() {
			base.Reset();
			mRunCount = 0;
		}

		public override bool Execute(float dt) {
			if (base.Execute(dt) && mNodes.Count > 0) {
				mRunCount++;
				if (mRepeatCount < 0 || mRunCount < mRepeatCount) {
					base.Reset();
					return false;
				}
			}
			return Finished;
		}
	}
}
