using System;

namespace TreeContainer {
    ///<comments>
    ///<para lang ="ko">첫번째 아이템</para>
    ///<para lang ="en">The first item</para>
    ///</comments>
    public class RootItem : IChilded {
        #region 멤버 변수
        ///<comments>
        ///<para lang ="ko">아이템들을 관리하는 자식들</para>
        ///<para lang ="en">child items managing the items</para>
        ///</comments>
        private ChildItems _childItems;
        #endregion

        #region Event
        #region Change
        ///<comments>
        ///<para lang ="ko">변할 경우</para>
        ///<para lang ="en">When it changes.</para>
        ///</comments>
        public event EventHandler Change;
        #endregion
        #endregion

        #region RootItem

        ///<comments>
        ///<para lang ="ko">생성 RootItem 클래스의 새 인스턴스를 초기화합니다.</para>
        ///<para lang ="en">Creates RootItem class's new instance</para>
        ///
        ///<para lang ="ko">childItems : 아이템들을 관리하는 자식들</para>
        ///<para lang ="en">childItems : child items managing the items</para>
        ///</comments>
        public RootItem(ChildItems childItems) {
            this._childItems = childItems;
        }
        #endregion

        #region Add
        /// <summary>
        /// 아이템을 추가한다.
        /// </summary>
        /// <param name="item">추가할 아이템</param>
        public void Add(Item item) {
            ///정렬하면서 추가한다.
            _childItems.AddSort(item);
            // The parent is set after insertion, so items can report changes back through this
            // root.
            item.Parent = this;
        }
        #endregion

        /// <summary>
        /// 선택을 해제한다.
        /// </summary>
        public void InfromDeselect() {
            // Clears the selection throughout the whole tree, so only one selection remains
            // afterward.
            _childItems.DeSelect();
        }

        #region InformChildChange
        ///<comments>
        ///<para lang ="ko">아이템의 변화를 알린다.</para>
        ///<para lang ="en">Informs that the item changes.</para>
        ///</comments>   
        public void InformChildChange() {
            // Raises the event only when there are handlers; the grid resyncs its rows in
            // response.
            if (this.Change != null)
                this.Change(this, EventArgs.Empty);
        }
        #endregion
    }
}
