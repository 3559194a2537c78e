namespace com.zenterio.model.projectapiv2 {
    /// <summary>
    /// A change sent to the project API's mutation route; each mutation class carries its own id,
    /// parentProjectId, type and createdAt fields.
    /// </summary>
    public interface IServerMutation {
    }
}
