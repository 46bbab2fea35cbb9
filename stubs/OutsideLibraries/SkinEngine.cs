// 替身：Sunisoft.IrisSkin 换肤引擎（商业库，此处不可得）。只保留程序调用的成员，不做换肤，窗体保持系统外观。
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        /// <summary>
        /// The owner is ignored here, whereas IrisSkin hooks the owner's forms to apply its skin.
        /// </summary>
        public SkinEngine(Component owner)
        {
        }

        public string SerialNumber { get; set; }

        public string SkinFile { get; set; }
    }
}
