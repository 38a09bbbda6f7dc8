/*
 * Empty MonoBehaviour; attaching it to an object does nothing at Start.
 */
using UnityEngine;
using RalviTor.Framework;
using RalviTor.Core;

namespace Mirenor.PaiBloks{
	public class TestHotUpdateFlow : MonoBehaviour {

		void Start () {
		}

	}

}
