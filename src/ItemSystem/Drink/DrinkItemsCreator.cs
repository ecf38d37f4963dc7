using System.Collections.Generic;
using UnityEngine;

namespace ItemSystem.Drink
{
    /// <summary>
    /// The office's drink bar: one child per drink item held, named by the item's ID.
    /// </summary>
    public class DrinkItemsCreator : MonoBehaviour
    {
        public List<string> _Items = new List<string>();

        public void OnOpen()
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
            foreach (var id in _Items)
            {
                new GameObject(id, typeof(RectTransform)).transform.SetParent(transform);
            }
        }
    }
}
