/*
 * Element record plus a private template id and a list of values.
 */
using System;
using System.Collections.Generic;

namespace com.zenterio.model
{
    /*
        This Markup's Field.
    */
    public class MarkupField : IElement  {
        String templateId ;
        List<String> values;
    }
}
