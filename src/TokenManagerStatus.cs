/// <summary>
/// Three states of the token manager: Initializing, Shop and Message.
/// </summary>
public enum TokenManagerStatus { Initializing, Shop, Message }
