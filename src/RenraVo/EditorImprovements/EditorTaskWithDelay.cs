namespace RenraVo.EditorImprovements
{
    /// A task of the Unity editor run a moment after a change (saving edited ScriptableObjects
    /// to their asset files). Outside the editor there are no asset files: it does nothing.
    public class EditorTaskWithDelay
    {
        public static EditorTaskWithDelay SaveOpenScriptableObjectChangesToAssetFiles()
        {
            return new EditorTaskWithDelay();
        }

        public void startOrRestartCountdown()
        {
        }
    }
}
