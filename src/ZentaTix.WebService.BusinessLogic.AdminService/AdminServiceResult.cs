using System;

namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// What an AdminService method hands back: the loaded logic objects or the write's result.
    /// </summary>
    [Serializable]
    public class AdminServiceResult
    {
        private object serviceResult;

        public object ServiceResult
        {
            get { return serviceResult; }
            set { serviceResult = value; }
        }
    }
}
