namespace Components.UI.Controls
{
    /// <summary>
    /// How far a value moved.
    /// </summary>
    public class DeltaEventArgs : EventArgs
    {
        public double Delta { get; set; }
    }
}
