/*
 * Serializable pair of a numeric project id and a project name.
 */
namespace EVMETOR.Mobile.Common.ServiceModel
{
    using System;

    [Serializable]
    public class DCBCPProject
    {
        public int ProjectId { get; set; }

        public string ProjectName { get; set; }
    }
}
