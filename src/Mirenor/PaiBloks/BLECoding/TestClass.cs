/*
 * Declares an empty TestClass with no members.
 */
using UnityEngine;
using Mirenor.PaiBloks.BleCoding;
using Mirenor.PaiBloks.Models;
using RalviTor.Core;

using Log = RalviTor.Framework.Log;

namespace Mirenor.PaiBloks.BLECoding {
	public class TestClass {
		
	}
}
