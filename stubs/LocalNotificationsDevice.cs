// Stand-in for the device's local notifications: each scheduled notification is shown on the
// console when its time comes, while the program runs.
using System;
using System.Threading.Tasks;

public static class LocalNotificationsDevice
{
    public static void Schedule(int id, string title, string body, TimeSpan delay)
    {
        Task.Delay(delay).ContinueWith(_ => Console.WriteLine("Notification " + id + ": " + title + " - " + body));
    }
}
