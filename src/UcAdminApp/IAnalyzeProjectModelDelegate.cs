/*
 * Declares the callbacks through which a model reports errors and finished updates, and waits for
 * login.
 */
using RenraVo.SimpleUi.Util;
using System.Threading.Tasks;
using UnityEngine;
using Newtonsoft.Json.Linq;

namespace UcAdminApp
{
    public interface IAnalyzeProjectModelDelegate
    {
        void ErrorOccured(string error = "");
        void ModelDoneUpdate();
        Task WaitForLogin();
    }
}
