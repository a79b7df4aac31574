/// <summary>
/// Propagation type - SendMessage, BroadcastMessage, or SendMessageUpwards.
/// </summary>
public enum SEPropagationType {
  
  /// <summary>
  /// Serialized as a number, so reordering changes what SETouchable uses for existing objects.
  /// </summary>
  SendMessage,
  
  SendMessageUpwards,
  
  BroadcastMessage
}
