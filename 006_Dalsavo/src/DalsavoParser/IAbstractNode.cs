namespace DalsavoParser {
    using Dalsavo;

    /// <summary>
    /// Parse tree node that can simplify itself and emit code.
    /// </summary>
    public interface IAbstractNode {
	
		VOop AsObject();
		bool IsSimple ();
		IAbstractNode Simplify();
		void Generate();
		/// <summary>
		/// Emits code whose value is thrown away, as for a statement.
		/// </summary>
		void GenerateForEffect();
    }
}
