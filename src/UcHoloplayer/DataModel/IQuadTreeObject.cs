using UnityEngine;

namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// An object placed on a floor plan, found by its 2D position.
    /// </summary>
    public interface IQuadTreeObject
    {
        Vector2 GetPosition();
    }
}
