/*
 * A dialog for managing product models. A list shows every model from the product model service
 * and marks the current and standard ones. Side buttons add, delete, set current, set standard and
 * save. Each button acts on the selected entry through the service and then rebuilds the list,
 * which tries to keep the selection. Only the Save button calls the service's ConfigSave and
 * reports the outcome.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.View;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AT.Service.Configuration.View
{
    /// <summary>
    /// 产品型号编辑界面: 添加、删除、设为当前、设为标准, 保存
    /// </summary>
    public class ProductModelEditView : XtraFormBase
    {
        private readonly ListBox lbxModels = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 130, FlowDirection = FlowDirection.TopDown };

        public ProductModelEditView()
        {
            this.Text = "产品型号";
            this.ClientSize = new Size(460, 320);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(lbxModels);
            // The Right button panel is added after the Fill list, so it docks first and the list
            // fills what remains.
            this.Controls.Add(panelButtons);
            AddButton("添加", btnAdd_Click);
            AddButton("删除", btnDelete_Click);
            AddButton("设为当前", btnCurrent_Click);
            AddButton("设为标准", btnStandard_Click);
            AddButton("保存", btnSave_Click);
            this.Load += (s, e) => UpdateList();
        }

        /// <summary>
        /// Read from DS on each use rather than held in a field.
        /// </summary>
        private IProductModelService Service => DS.ProductModelService;

        /// <summary>
        /// 选中的产品型号
        /// </summary>
        private string SelectedModel => (lbxModels.SelectedItem as ModelItem)?.Name;

        private void AddButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Width = 115, Height = 36 };
            button.Click += click;
            panelButtons.Controls.Add(button);
        }

        /// <summary>
        /// 更新产品型号列表(标出当前与标准型号)
        /// </summary>
        private void UpdateList()
        {
            try
            {
                // The selection is read before Clear, which discards it.
                string selected = SelectedModel;
                lbxModels.Items.Clear();
                foreach (var name in Service.ProductModels)
                {
                    lbxModels.Items.Add(new ModelItem(name, name == Service.CurrentProductModel, name == Service.StandardModel));
                }
                // Reselects the previous entry, or the current model when nothing was selected.
                // IndexOf gives -1 for an unknown name, which Math.Max turns into the first entry.
                // For example, with models A, B, C, nothing selected and current B, index 1 is
                // selected.
                if (lbxModels.Items.Count > 0)
                    lbxModels.SelectedIndex = Math.Max(0, Service.ProductModels.IndexOf(selected ?? Service.CurrentProductModel));
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (var dialog = new InputNameDialog())
            {
                // The model is added only when the dialog returns OK and the service accepts the
                // name. The list is then rebuilt and the new name selected.
                if (dialog.ShowDialog(this) == DialogResult.OK && Service.Add(dialog.InputName))
                {
                    UpdateList();
                    lbxModels.SelectedIndex = Service.ProductModels.IndexOf(dialog.InputName);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens with no selection or when the service refuses the deletion.
            if (SelectedModel != null && Service.Delete(SelectedModel))
            {
                UpdateList();
            }
        }

        private void btnCurrent_Click(object sender, EventArgs e)
        {
            if (SelectedModel != null && Service.SetProductModel(SelectedModel))
            {
                UpdateList();
            }
        }

        private void btnStandard_Click(object sender, EventArgs e)
        {
            if (SelectedModel != null)
            {
                // Setting the standard model has no success check, unlike the other actions.
                Service.StandardModel = SelectedModel;
                UpdateList();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (Service.ConfigSave())
            {
                DS.NotifyG?.Info("产品型号保存成功");
            }
            else
            {
                DS.NotifyG?.Error("产品型号保存失败");
            }
        }

        /// <summary>
        /// 列表项
        /// </summary>
        private class ModelItem
        {
            public ModelItem(string name, bool current, bool standard)
            {
                Name = name;
                Current = current;
                Standard = standard;
            }

            public string Name { get; }
            public bool Current { get; }
            public bool Standard { get; }

            public override string ToString()
            {
                // Display text for the list, e.g. A  (当前)  (标准) when A is both current and
                // standard.
                return Name + (Current ? "  (当前)" : "") + (Standard ? "  (标准)" : "");
            }
        }
    }
}
