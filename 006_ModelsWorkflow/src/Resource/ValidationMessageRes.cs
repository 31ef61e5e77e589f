using System.Resources;

namespace Models.Workflow.Resource
{
    /// <summary>
    /// Validation messages the request services share. The texts are in ValidationMessageRes.resx.
    /// </summary>
    public static class ValidationMessageRes
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager(typeof(ValidationMessageRes));

        public static string MsgRequestDateNotValid => ResourceManager.GetString(nameof(MsgRequestDateNotValid));

        public static string MsgRequestNotExist => ResourceManager.GetString(nameof(MsgRequestNotExist));
    }
}
