// Stand-in for Cinemachine's confiner (not rebuilt; see design.md): it keeps the level's bounds.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineConfiner : MonoBehaviour
    {
        public Collider2D m_BoundingShape2D;
    }
}
