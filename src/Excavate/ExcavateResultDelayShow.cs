using System.Collections;
using UnityEngine;

namespace Excavate
{
    /// <summary>
    /// Holds the result the excavation game leaves behind and shows it once, after _Delay seconds,
    /// when the office opens.
    /// </summary>
    public class ExcavateResultDelayShow : MonoBehaviour
    {
        public bool _HasResult;
        public float _Delay = 1f;

        public void OnOpen()
        {
            if (_HasResult)
            {
                _HasResult = false;
                StartCoroutine(ShowResult());
            }
        }

        IEnumerator ShowResult()
        {
            yield return new WaitForSeconds(_Delay);
            MonoSingleton<PopWindowManager>.Instance
                .OpenWindow<Pop_ExcavateResult_ItemsBonus>(PopWindowName.Pop_ExcavateResult_ItemsBonus);
        }
    }
}
