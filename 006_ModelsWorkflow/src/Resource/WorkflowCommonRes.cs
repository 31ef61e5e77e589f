/*
 * Serves messages and words shared by the request services as static properties, each fetched on
 * access from one shared ResourceManager by its own property name.
 */
using System.Resources;

namespace Models.Workflow.Resource
{
    /// <summary>
    /// Messages and words the request services share. The texts are in WorkflowCommonRes.resx.
    /// </summary>
    public static class WorkflowCommonRes
    {
        /// <summary>
        /// The type's full name and assembly locate the embedded .resx, so the class and resource
        /// file must move together.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager(typeof(WorkflowCommonRes));

        /// <summary>
        /// Each getter rereads in the current UI culture; keys match case-sensitively and a missing
        /// key returns null.
        /// </summary>
        public static string MsgCantEditRequestHaveAction => ResourceManager.GetString(nameof(MsgCantEditRequestHaveAction));

        public static string MsgTrackNotValidWithRequestType => ResourceManager.GetString(nameof(MsgTrackNotValidWithRequestType));

        /// <summary>
        /// Plain words such as these come from the same lookup as the messages.
        /// </summary>
        public static string Male => ResourceManager.GetString(nameof(Male));

        public static string Female => ResourceManager.GetString(nameof(Female));

        public static string MsgYearly => ResourceManager.GetString(nameof(MsgYearly));

        public static string MsgOneTime => ResourceManager.GetString(nameof(MsgOneTime));

        public static string MsgTwoTime => ResourceManager.GetString(nameof(MsgTwoTime));

        public static string MsgSignatureRefusedComentMandatory => ResourceManager.GetString(nameof(MsgSignatureRefusedComentMandatory));

        public static string MsgSignatureApprovedComentMandatory => ResourceManager.GetString(nameof(MsgSignatureApprovedComentMandatory));

        public static string SignatureCommentInverseRequired => ResourceManager.GetString(nameof(SignatureCommentInverseRequired));

        public static string SignatureActionTaken => ResourceManager.GetString(nameof(SignatureActionTaken));

        public static string SignatureNotPendingYourTurn => ResourceManager.GetString(nameof(SignatureNotPendingYourTurn));

        public static string SignatureNotPendingInThisUser => ResourceManager.GetString(nameof(SignatureNotPendingInThisUser));

        /// <summary>
        /// Long names are keys too: nameof keeps property and key identical, so a rename needs the
        /// .resx entry renamed.
        /// </summary>
        public static string MsgCantSaveSignatureBecauseSendEmailAfterTrackToUserTypeNotExist => ResourceManager.GetString(nameof(MsgCantSaveSignatureBecauseSendEmailAfterTrackToUserTypeNotExist));
    }
}
