namespace DalsavoParser {
    using Dalsavo;

    /// <summary>
    /// Parse tree node that can prepare itself for a cascade and for its method's return.
    /// </summary>
    public interface IAbstractNode {
	
		VOop AsObject();
		bool IsReturnNode();
		IAbstractNode PrepareForCascade();
		/// <summary>
		/// Makes a method that is installed in its class answer self when it returns nothing else.
		/// </summary>
		void Install();
		/// <summary>
		/// Makes a method that is not installed, such as a doIt, answer its last statement's value.
		/// </summary>
		void Remove();
    }
}
