/*
 * Generic rule tile whose neighbor type is fixed to T.
 */
using System;
using UnityEngine;
using UnityEngine.Tilemaps;
namespace UnityEngine{
public class HexagonalRuleTile<T> : HexagonalRuleTile {
    public sealed override Type m_NeighborType { get { return typeof(T); } }
}
}
