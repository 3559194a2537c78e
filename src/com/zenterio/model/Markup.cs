/*
 * Extends the shared element record with the creator's email address.
 */
using com.zenterio.model;

namespace com.zenterio.model
{
    public class Markup : IElement
    {

        // derived from shaveAttr.creatorEmail
        public string creatorEmail;
    };
}
