// Start-up bases: a module manager that adds its modules as components, and a start process that runs its nodes in order.
using System;
using UnityEngine;

namespace RalviTor.Framework {
	public abstract class AbstractModuleMgr : MonoBehaviour {
		private void Awake() {
			OnActorAwake();
		}

		private void Start() {
			OnActorStart();
		}

		protected virtual void OnActorAwake() {
		}

		protected virtual void OnActorStart() {
		}

		protected T AddMonoCom<T>() where T : Component {
			return gameObject.AddComponent<T>();
		}
	}

	// The nodes appended by InitExecuteContainer run one after another from Update; when the last one has
	// finished, IsFinished turns true and OnFinished is raised once.
	public abstract class AbstractStartProcess : MonoBehaviour {
		private readonly SequenceNodeChain mNodes = new SequenceNodeChain();

		public bool IsFinished { get; private set; }

		public event Action OnFinished;

		protected abstract void InitExecuteContainer();

		protected void Append(IExecuteNode node) {
			mNodes.Append(node);
		}

		private void Awake() {
			InitExecuteContainer();
		}

		private void Update() {
			if (!IsFinished && mNodes.Execute(Time.deltaTime)) {
				IsFinished = true;
				OnFinished.InvokeGracefully();
			}
		}
	}
}
