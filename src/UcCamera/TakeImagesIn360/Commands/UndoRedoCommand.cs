namespace UcCamera.TakeImagesIn360.Commands {
    /// <summary>
    /// A command that can be done, undone and done again; each step returns whether it worked.
    /// </summary>
    public interface UndoRedoCommand {
        bool _doOrRedo();
        bool _undo();
    }
}
