/*
 * Declares LuaUtility as a class with no members.
 */
using GF.Core.Utility;
using System;
using System.Security.Cryptography;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

namespace SyriTra
{
	public class LuaUtility
	{}
}
