// Stand-in for the Unity engine's tile types (not rebuilt; see design.md): only what
// src/UnityEngine/HexagonalRuleTile.cs builds on.
using System;

namespace UnityEngine.Tilemaps
{
    public class TileBase : ScriptableObject { }
}

namespace UnityEngine
{
    public class HexagonalRuleTile : Tilemaps.TileBase
    {
        /// <summary>The type whose values a rule compares a neighbour with.</summary>
        public virtual Type m_NeighborType { get { return typeof(int); } }
    }
}
