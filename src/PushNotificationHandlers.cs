/// <summary>
/// Each push callback receives a single string payload.
/// </summary>
public delegate void FailedToRegisteredForPushNotificationsHandler(string payload);
public delegate void PushNotificationsReceivedHandler(string payload);
public delegate void RegisteredForPushNotificationsHandler(string payload);
