/*
 * Enumerates allowed pages-per-sheet counts for printing.
 */
namespace MyXtraForms {
    #region eBaseForm
    /// <summary>
    /// Each member's value equals its page count, so casting yields the number.
    /// </summary>
    public enum ePagesPerSheet { One = 1, Two = 2, Four = 4, Six = 6, Eight = 8, Sixteen = 16 }
    #endregion
}
