/*
 * Builds a news tab for one child from a ChildKeyInfoModel, only through Create. The child's
 * nickname becomes the tab name, and the serial and model are kept alongside it.
 */
using ParentsApp.Models.Family;

namespace ParentsApp.ViewModels.News;

public class ChildTabViewModel : BaseTabViewModel
{
    /// <summary>
    /// 新規でインスタンスを作成できないように
    /// </summary>
    private ChildTabViewModel()
    {
    }
    public string ChildSerial { get; private set; }
    public ChildKeyInfoModel Model { get; private set; }

    public static ChildTabViewModel Create(ChildKeyInfoModel model)
    {
        return new ChildTabViewModel
        {
            Model = model,
            ChildSerial = model.ChildSerial,
            Name = model.NickName,
        };
    }
}
