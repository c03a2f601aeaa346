using Traceability.Reference;

namespace MasterRoutine
{
    /// <summary>
    /// 产品管理
    /// Shows the products ProductManager holds.
    /// The flags (download, edit) have nothing to act on here: the records are read at loading.
    /// </summary>
    public class ProductManagerForm : RecordsForm
    {
        public ProductManagerForm(bool download = true, bool handle = true)
            : base("产品管理", "产品代码", "产品名称", "包装比例", "包装规格", "描述")
        {
            foreach (ProductInfo product in ProductManager.GetAll())
            {
                dataGridRecords.Rows.Add(product.Id, product.Name, product.RelationPackages, product.PackageSize, product.Description);
            }
        }
    }
}
