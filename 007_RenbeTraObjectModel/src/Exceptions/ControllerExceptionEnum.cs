namespace RenbeTra.ObjectModel.Exceptions
{
	/// <summary>
	/// Starts at 1, so a zero code matches no controller error.
	/// </summary>
	public enum ControllerExceptionEnum
	{
		ConnectorNotAllowedToUseInThisModel = 1,
		SymbolNotAllowedToUseInThisModel,
		SameConnectorAlreadyExists,
		InvalidAction,
		InvalidCombination,
		InvalidModel,
		WrongValidater,
		InvalidElementType,
	}
}
