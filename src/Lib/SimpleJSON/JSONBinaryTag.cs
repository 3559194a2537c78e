/*
 * Fixed numeric tags that tell container nodes apart from typed scalar JSON values.
 */
namespace Lib.SimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
