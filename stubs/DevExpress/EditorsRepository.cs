// DevExpress 替身 (stand-in), 编辑器属性部分: DevExpress.XtraEditors.Repository / .Controls / .DXErrorProvider。
// 只依据本项目调用方 (基础库, 商店插件) 的用法编写, 不是 DevExpress 的源码。
// 每个编辑器的 Properties 对象把设置转给所属的 WinForms 控件。
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>编辑器属性基类; EndInit 时把设置应用到所属控件</summary>
    public class RepositoryItem : ISupportInitialize
    {
        int initCount;

        internal RepositoryItem(Control owner) { Owner = owner; }

        internal Control Owner { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            Changed();
        }

        protected void Changed()
        {
            if (initCount == 0) Apply();
        }

        internal virtual void Apply()
        {
            if (Appearance.Options.UseFont && Appearance.Font != null) Owner.Font = Appearance.Font;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength;
        bool readOnly;

        internal RepositoryItemTextEdit(Control owner) : base(owner) { }

        /// <summary>0 = 不限</summary>
        public int MaxLength { get => maxLength; set { maxLength = value; Changed(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed(); } }

        internal override void Apply()
        {
            base.Apply();
            if (Owner is TextBoxBase box)
            {
                // A MaxLength of 0 leaves the box at 32767 characters in this stub, while
                // DevExpress treats 0 as no limit.
                box.MaxLength = maxLength > 0 ? maxLength : 32767;
                box.ReadOnly = readOnly;
            }
            // Only Center is mapped, so every other horizontal alignment gives left-aligned text
            // here, whereas DevExpress aligns Far to the right.
            if (Owner is TextBox text && Appearance.Options.UseTextOptions)
                text.TextAlign = Appearance.TextOptions.HAlignment == HorzAlignment.Center
                    ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        internal RepositoryItemButtonEdit(Control owner) : base(owner) { }

        /// <summary>编辑器按钮; 替身只保存 (下拉按钮由 ComboBox 自带)</summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        TextEditStyles textEditStyle;

        internal RepositoryItemComboBox(ComboBox owner) : base(owner) { }

        /// <summary>下拉项 (即 ComboBox.Items)</summary>
        public ComboBox.ObjectCollection Items => ((ComboBox)Owner).Items;

        /// <summary>DisableTextEditor = 只能从下拉项选择</summary>
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; Changed(); } }

        internal override void Apply()
        {
            base.Apply();
            var combo = (ComboBox)Owner;
            combo.DropDownStyle = textEditStyle == TextEditStyles.DisableTextEditor
                ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            if (MaxLength > 0) combo.MaxLength = MaxLength;
        }
    }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        ISearchControlClient client;
        bool autoHeight = true;

        internal RepositoryItemSearchControl(TextBox owner) : base(owner) { }

        /// <summary>false 时按设计高度显示</summary>
        public bool AutoHeight { get => autoHeight; set { autoHeight = value; Changed(); } }

        public ISearchControlClient Client
        {
            get => client;
            set
            {
                client = value;
                if (!string.IsNullOrEmpty(Owner.Text)) client?.ApplyFindFilter(Owner.Text);
            }
        }

        internal override void Apply()
        {
            base.Apply();
            ((TextBox)Owner).AutoSize = autoHeight;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal RepositoryItemCheckEdit(Control owner) : base(owner) { }

        /// <summary>复选框文字 (即控件 Text)</summary>
        public string Caption { get => Owner.Text; set => Owner.Text = value; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        internal RepositoryItemProgressBar(ProgressBar owner) : base(owner) { }

        /// <summary>替身只保存 (WinForms 进度条不显示文字)</summary>
        public bool ShowTitle { get; set; }
        public int Step { get => ((ProgressBar)Owner).Step; set => ((ProgressBar)Owner).Step = value; }
    }

    /// <summary>清除按钮 (SearchControl)</summary>
    public class ClearButton : EditorButton { }

    /// <summary>搜索按钮 (SearchControl)</summary>
    public class SearchButton : EditorButton { }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    // 调用方只有 using ...DXErrorProvider; 命名空间须存在, 故放一个内部占位类型。
    internal static class NamespaceAnchor { }
}
