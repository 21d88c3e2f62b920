// DevExpress 替身 (stand-in), 导航页部分: DevExpress.XtraBars.Navigation / DevExpress.XtraBars.Docking2010.Base。
// 只依据本项目调用方 (基础库的 StationDebugCtl, QueryDataView) 的用法编写, 不是 DevExpress 的源码。
// TabPane 即 WinForms TabControl, 页 (NavigationPageBase) 即 TabPage, Caption 对应页头文字。
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Docking2010.Base;

namespace DevExpress.XtraBars.Docking2010.Base
{
    /// <summary>可枚举的只读列表基类, 提供 FindFirst (TabPane.Pages 用)</summary>
    public abstract class ReadOnlyListBase<T> : IEnumerable<T> where T : class
    {
        protected abstract IEnumerable<T> Items { get; }

        public T FindFirst(Predicate<T> match) => Items.FirstOrDefault(x => match(x));

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public enum ItemShowMode { Default, ImageAndText }

    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);

    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(NavigationPageBase page) { Page = page; }

        public NavigationPageBase Page { get; }
    }

    /// <summary>页基类: TabPage, Caption 即页头文字</summary>
    public class NavigationPageBase : TabPage
    {
        public string Caption { get => Text; set => Text = value; }
    }

    public class TabNavigationPage : NavigationPageBase
    {
        public ItemShowMode ItemShowMode { get; set; }
        public NavigationPageImageOptions ImageOptions { get; } = new NavigationPageImageOptions();
    }

    /// <summary>页图标; SvgImage 只保存 (无 SVG 渲染)</summary>
    public class NavigationPageImageOptions
    {
        public SvgImage SvgImage { get; set; }
    }

    /// <summary>TabPane.Pages: 增删都直接作用于 TabControl.TabPages</summary>
    public class NavigationPageBaseCollection : ReadOnlyListBase<NavigationPageBase>
    {
        readonly TabPane owner;

        internal NavigationPageBaseCollection(TabPane owner) { this.owner = owner; }

        protected override IEnumerable<NavigationPageBase> Items => owner.TabPages.OfType<NavigationPageBase>();

        public void Add(NavigationPageBase page)
        {
            owner.TabPages.Add(page);
            owner.CheckSelection();
        }

        public void Clear()
        {
            owner.TabPages.Clear();
            owner.CheckSelection();
        }
    }

    /// <summary>
    /// 分页控件 (TabControl)。选中页变化 (代码设置 SelectedPage/SelectedPageIndex, 用户点击,
    /// 加入第一页) 时引发 SelectedPageChanged; SelectedPageIndex 越界 (如 -1) 时忽略。
    /// </summary>
    public class TabPane : TabControl, ISupportInitialize
    {
        NavigationPageBase current;

        public TabPane() { Pages = new NavigationPageBaseCollection(this); }

        public NavigationPageBaseCollection Pages { get; }

        public System.Drawing.Size RegularSize { get; set; }

        public event SelectedPageChangedEventHandler SelectedPageChanged;

        public TabNavigationPage SelectedPage
        {
            get => SelectedTab as TabNavigationPage;
            set
            {
                if (value != null && TabPages.Contains(value)) SelectedTab = value;
                CheckSelection();
            }
        }

        public int SelectedPageIndex
        {
            get => SelectedIndex;
            set
            {
                if (value >= 0 && value < TabPages.Count) SelectedIndex = value;
                CheckSelection();
            }
        }

        public void BeginInit() { }
        public void EndInit() { CheckSelection(); }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CheckSelection();
        }

        /// <summary>选中页与上次通知的不同则引发事件 (页被清空时只记下, 不引发)</summary>
        internal void CheckSelection()
        {
            var page = SelectedTab as NavigationPageBase;
            if (page == null && TabPages.Count > 0) { SelectedIndex = 0; page = SelectedTab as NavigationPageBase; }
            if (page == current) return;
            current = page;
            if (page != null) SelectedPageChanged?.Invoke(this, new SelectedPageChangedEventArgs(page));
        }
    }
}
