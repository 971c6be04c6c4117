using UnityEngine;

namespace Zendenor.Core
{
    /// <summary>
    /// An extended MonoBehaviour class to allow safe inheritance from MonoBehaviour.
    /// </summary>
    public class ZendenorBaseMonoBehaviour : MonoBehaviour
    {
    }
}
