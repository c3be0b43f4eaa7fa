using Syrenix.Biz.Model.Vo;

namespace Syrenix.Support.DialogHandler
{
    /// <summary>
    /// Shows the dialog for the result codes it supports.
    /// </summary>
    public interface IDialogHandler
    {
        bool Support(BizRemoteVo bizRemoteVo);

        /// <summary>
        /// Lets the handler show its dialog again.
        /// </summary>
        void ResetState();

        BizRemoteVo Handle(BizRemoteVo bizRemoteVo);
    }
}
