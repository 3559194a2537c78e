/*
 * Extends the element record with a markupType string and a values list; four static strings name
 * the markup types, such as text, date and pick list.
 */
using System;
using System.Collections.Generic;

/* This element becomes child of Project directory.
 */
namespace com.zenterio.model
{
    public class MarkupFieldTemplate : IElement
    {
        public static String TYPE_TEXT = "Text";
        public static String TYPE_DATE = "Date";
        public static String TYPE_DIRECTORY = "ProjectDirectory";
        public static String TYPE_PICKLIST = "PickList";

        public String markupType;
        public List<String> values;
    }
}
