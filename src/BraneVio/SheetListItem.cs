/*
 * Pairs a slide with the callback to run when its row is clicked; SheetMainListItem reads both to
 * build the row.
 */
using UcHoloplayer.DataModel;
using System;

namespace BraneVio
{
    public class SheetListItem
    {
        private Slide slide;
        public Action<Slide> onClick;
        public SheetListItem(Slide slide, Action<Slide> onClick)
        {
            this.slide = slide;
            this.onClick = onClick;
        }
        public Slide getSlide()
        {
            return slide;
        }
    }
}
