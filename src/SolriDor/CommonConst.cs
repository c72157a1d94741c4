/*
 * Holds a static default world map id that code can read or overwrite.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

// ReSharper disable once CheckNamespace
namespace SolriDor
{
    public class CommonConst
    {
        public static int WORLDMAP_DEFAULT_ID = 1000;
    }
}
