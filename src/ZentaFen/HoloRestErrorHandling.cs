/*
 * Turns a HoloResponse into a user-facing error text passed through `Tex.t`. The server's own
 * message takes priority over everything else. When that message is empty, the `error_v2` code is
 * mapped to a fixed text, and "Project sync. error" is returned when the response is null.
 */
using UcHoloplayer;
using com.zenterio.model;
using UcHoloplayer.Controller.FixLogic;
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using System.Net.Http;

namespace ZentaFen {
	public static class HoloRestErrorHandling {
        public static string getErrMessageFromResp(HoloResponse resp) {
            if (resp == null) {
                return Tex.t("Project sync. error");
            }
            // An empty or null message falls back to the `error_v2` mapping, with "Unknown error"
            // used for any code that is not listed.
            if (resp.message.isNullOrEmpty()) {
                return fallbackErrorMessages(resp.error_v2, Tex.t("Unknown error"));
            }
            return resp.message;
        }

        static string fallbackErrorMessages(string error_v2, string fallbackErrorText) {
            switch (error_v2) {
                case "not_found_error":
                    return Tex.t("Project cannot be saved as it has been deleted by the owner.");
                case "no_write_permissions":
                    return Tex.t("You currently don't have access to this project. Please contact the owner for more information.");
                case "not_enough_sqrft_error":
                    return Tex.t("You don't have enough area left to create a collaboration project of this size. \nPlease buy more squarefeet or delete old project to free up area.");
                case "no_read_permissions":
                    return Tex.t("You currently don't have access to this project. \nPlease contact the owner for more information.");
                case "save_accesslevel_error":
                    return Tex.t("You are not allowed to save unlisted projects.");
                case "archived":
                    return Tex.t("Archived project cannot be saved.");
                // Unknown, null or empty codes all return the caller's fallback text, which here
                // is always the translated "Unknown error".
                default:
                    return fallbackErrorText;
            }
        }
    }
}
