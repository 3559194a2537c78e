/*
 * Shows a blocking progress screen for an Android file migration. createUi loads the
 * "MigrationBlockingScreen" prefab, sets its counter text, and listens on the target for
 * "MigrationAndroidFiles" events, rewriting the text with a percentage and a running count on each
 * one. StartMigration awaits the Android migration call separately, so the screen shows only the
 * events that reach its target.
 */
using System;
using UcGoogleAnalytics;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android;

namespace UcJobWalk {
    public class AndroidMigrationDataUIScreen : UiScreen {

        private SimpleUiScreen ui;
        private int filesToBeMigratedAndroid;
        public AndroidMigrationDataUIScreen(int filesToBeMigratedCount) {
            this.filesToBeMigratedAndroid = filesToBeMigratedCount;
        }



        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {

            MainThread.getInstance();
            this.ui = ui;

            var migrationDialog = IO.loadPrefab("MigrationBlockingScreen");
            target.aEx_addChild(migrationDialog);

            var injectionMap = migrationDialog.createUiInjectionLinkMap();
            var dataMigrationCounter = injectionMap.setupTextLocalized("value-text", "Migrating... 0/{0} files", filesToBeMigratedAndroid);

            // Kept as a double so sum / filesToBeMigratedAndroid divides in floating point. An int
            // would truncate every partial share to zero.
            double sum = 0;


            EventBus.AddEventListener<int>(target, "MigrationAndroidFiles", (x) => {
                // The payload x is ignored, and each event counts as one migrated file. For
                // example, with 4 files the second event gives 2 / 4 * 100 = 50%.
                sum++;
                double percent = Math.Round(((sum / filesToBeMigratedAndroid) * 100), 2);
                dataMigrationCounter.text = Tex.t("Migrating... {0}%", percent);

                dataMigrationCounter.text += Tex.t("\nTotal files migrated...{0} / {1} files", sum, filesToBeMigratedAndroid);


            });

        }

        internal async Task StartMigration()
        {
            await AndroidUtils.MigrateFilesIfNeeded("Zenterio");
        }

    }
}
