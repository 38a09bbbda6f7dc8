/*
 * Counts references by hand: Retain adds one and Release subtracts one. A subclass overrides
 * OnZeroRef to free its resources when the count reaches zero; the refOwner arguments are ignored.
 */
namespace RalviTor.Framework {
	/// <summary>
	/// 对象未被持有者保存时释放所抛出的异常
	/// </summary>
	public class ObjectIsNotRetainedByOwnerExceptionWithHint : ExceptionWithHint {


		public ObjectIsNotRetainedByOwnerExceptionWithHint (object obj, object owner) : base (
			$"'{owner}' cannot release {obj}!\nObject is not retained by this object!",
			"An entity can only be released from objects that retain it.") {

		}
	}

	/// <summary>
	/// 引用计数器
	/// </summary>
	public class RefCounter : IRefCounter {


		public int RefCount => mRefCount;

		private int mRefCount = 0;

		/// <summary> Retain：保存 </summary>
		public void Retain (object refOwner = null) {
			
			mRefCount++;
		}

		/// <summary> Release(DEL对象的时候，需要释放一下Retain保存下来的对象) </summary>
		public void Release (object refOwner = null) {
			
			mRefCount--;
			// Only the step that lands on exactly zero fires the hook, and further releases push
			// the count negative without firing it again.
			if (mRefCount == 0) {
				
				OnZeroRef ();
				
			}
		}

		/// <summary> OnZeroRef：引用计数归零时调用 </summary>
		protected virtual void OnZeroRef () { }
	}

	public sealed class UnsafeARC : RefCounter {


	}
}
