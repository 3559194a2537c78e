/*
 * Walks every element of a slide container, with time-travel slides included, and looks at each
 * floor plan it finds. A local floor plan image whose file name lacks the expected prefix is
 * renamed to a newly generated unique name. Floor plans larger than 8192 on either side are only
 * logged. An exception for one element is logged and the callback returns false to the walker
 * instead of true.
 */
namespace CaldaDor.Controller.FixLogic {
    using JetBrains.Annotations;
    using UcHoloplayer.Controller;
    using RenraVo.SimpleUi;
    using RenraVo.SimpleUi.Util;
    using UcHoloplayer.DataModel;

    public static class FixFloorplanLocalFileNames {
        public static bool fixFloorplanLocalFileNames(this SlideContainer self) {
            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(self, elem => {
                try {
                    var floorplan = elem as Floorplan;
                    if ( floorplan != null ) {
                        // Example: a 9000x4000 plan is logged because 9000 > 8192, but it is still
                        // checked and renamed below like any other.
                        if ( floorplan.size != null && (floorplan.size.x > 8192 || floorplan.size.y > 8192) ) {
                            string message = "found a large floor plan with size: " + floorplan.size.x + "x" + floorplan.size.y;
                            Log.e(message);
                        }
                        
                        modelWasModified |= fixFloorplanLocalFileName(floorplan);
                    }

                    return true;
                }
                catch ( System.Exception ex ) {
                    Log.e(ex);
                    return false;
                }
            }, true);
            return modelWasModified;
        }

        private static bool fixFloorplanLocalFileName([NotNull] Floorplan f) {
            // Only an existing file with a wrong prefix is renamed. A null path or a missing file
            // leaves the model unchanged.
            if ( f.localPathToFloorplanImg.isNotNullAndExists()
                 && !Floorplan.fpHasCorrectPrefix(f.localPathToFloorplanImg.getFileName()) ) {
                string newName = Floorplan.generateNewUniqueName();
                Log.e("f.localPathToFloorplanImg=" + f.localPathToFloorplanImg.getFileName() + " will be renamed to " + newName);
                f.localPathToFloorplanImg.renameFile(newName, false /*there should not be FPs with identical content so no check needed here*/);
                return true;
            }

            return false;
        }
    }
}
