/*
 * Turns a UI image into an editable level item. Pressing it selects it and drags it with the mouse
 * until release. While selected, the wheel resizes it and Delete destroys it. Static fields share
 * the one selection and the enabled items, and each item takes an order number on enable that its
 * label shows counting from one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace TheLevelEditor
{
    public class LevelEditorItems : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool _IsDraged { get; private set; }
        /// <summary>
        /// One selection across all instances; Select and CancelSelect keep the highlight colour
        /// matched to it.
        /// </summary>
        public static LevelEditorItems _SelectedItem;
        /// <summary>
        /// Items add themselves in OnEnable and remove themselves in OnDisable, so only enabled
        /// items are listed.
        /// </summary>
        public static List<LevelEditorItems> _ActiveItems = new List<LevelEditorItems>();

        public string _Order
        {
            get => m_Order; set
            {
                m_Order = value;
                // The label shows order plus one, so "0" reads as 1; non-numeric orders leave the
                // label unchanged.
                if (_Label)
                    if (int.TryParse(m_Order, out int ret))
                        _Label.text = (1 + ret).ToString();
            }
        }

        string m_Order = "0";
        public Text _Label;

        RectTransform _Rt;
        Image _Image;

        public Vector2 _Position { get => _Rt.anchoredPosition; set => _Rt.anchoredPosition = value; }
        public Vector2 _Size { get => _Rt.sizeDelta; set => _Rt.sizeDelta = value; }
        public float _AngleZ { get => transform.eulerAngles.z; set => transform.rotation = Quaternion.Euler(0, 0, value); }


        Color ColorSelected { get; } = new Color(1, 0, 0, 0.5f);
        Color ColorNormal;

        private void Awake()
        {
            _Image = GetComponent<Image>();
            _Rt = GetComponent<RectTransform>();
            ColorNormal = _Image.color;
        }
        void OnEnable()
        {
            GenOrder();
            _ActiveItems.Add(this);
        }
        void OnDisable()
        {
            _ActiveItems.Remove(this);
        }
        private void Update()
        {
            UpdateDrag();
            UpdateSelectedCtrl();
        }

        /// <summary>
        /// Takes the lowest free order among enabled items, before this one is added: orders 0, 1,
        /// 3 give "2"; orders 0, 1, 2 give "3".
        /// </summary>
        void GenOrder()
        {
            var newQuery = _ActiveItems.OrderBy(x => int.Parse(x._Order)).ToList();

            var i = 0;

            foreach (var v in newQuery)
            {
                var ret = i.ToString();
                if (!v._Order.Equals(ret))
                {
                    _Order = ret;
                    return;
                }

                i++;
            }

            _Order = i.ToString();
        }
        public void OnSelectOut()
        {
            _Image.color = ColorNormal;
        }

        public void OnSelectIn()
        {
            _Image.color = ColorSelected;
        }

        void UpdateSelectedCtrl()
        {
            // Only the selected item handles the wheel and Delete.
            if (null == _SelectedItem) return;
            if (_SelectedItem != this) return;
            var item = _SelectedItem;
            var scroll = Input.mouseScrollDelta;
            float dir = 0;
            Vector2 dirAccess = Vector2.one;

            if (scroll.y > 0)
            {
                dir = 1;
            }
            if (scroll.y < 0)
            {
                dir = -1;
            }

            if (Input.GetKey(KeyCode.X))
            {
                dirAccess.x = 0;
            }
            if (Input.GetKey(KeyCode.Z))
            {
                dirAccess.y = 0;
            }

            if (dir != 0)
            {
                RectTransform rt = item.GetComponent<RectTransform>();
                // Each notch changes width and height by 10; X zeroes the width change, Z the
                // height change, so scrolling up with X held adds (0, 10), and size is clamped at
                // zero.
                var dirNor = dir * new Vector2(10, 10) * dirAccess;

                rt.sizeDelta = Vector2.Max(rt.sizeDelta + dirNor, Vector2.zero);

                item.transform.localScale = Vector3.Max(item.transform.localScale, Vector3.one * 0.1f);
            }
            if (Input.GetKeyDown(KeyCode.Delete))
            {
                Destroy();
            }
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            _IsDraged = false;
        }
        public void OnPointerDown(PointerEventData eventData)
        {
            _IsDraged = true;

            Select();
        }

        void UpdateDrag()
        {
            if (!_IsDraged) { return; }
            // The mouse goes through the main camera into world space; the Vector2 cast sets z to
            // 0.
            transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        public void Destroy()
        {
            CancelSelect();
            GameObject.Destroy(this.gameObject);
        }

        public static void DestroyAll()
        {
            // Iterates a copy so removals from the shared list cannot disturb the loop; Clear then
            // empties it at once, as Unity destroys objects only at frame end.
            foreach (var v in _ActiveItems.ToList())
            {
                v.Destroy();
            }

            _ActiveItems.Clear();
        }

        public void CancelSelect()
        {
            if (_SelectedItem != null)
            {
                _SelectedItem.OnSelectOut();
                _SelectedItem = null;
            }
        }

        public void Select()
        {
            CancelSelect();
            _SelectedItem = this;
            _SelectedItem.OnSelectIn();
        }
    }
}
