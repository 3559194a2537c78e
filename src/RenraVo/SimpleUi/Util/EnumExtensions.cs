// Own code of the program, written from its caller (PhotoSphereUI error codes).
using System;

namespace RenraVo.SimpleUi.Util
{
    public static class EnumExtensions
    {
        /// The member of enum T with this number.
        public static T ToEnum<T>(this int value) where T : struct => (T)Enum.ToObject(typeof(T), value);
    }
}
