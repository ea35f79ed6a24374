/// <summary>
/// Callback signature for handlers that receive a CEvent and return nothing.
/// </summary>
public delegate void DataEventHandlerFunction(CEvent e);
