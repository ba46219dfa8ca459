using UnityEngine;

namespace GS
{
    // The game's Facebook manager: PowerManager, MenuManager and FBMenu hold it; nothing calls a member of it.
    public class FBManager : MonoBehaviour
    {
    }
}
