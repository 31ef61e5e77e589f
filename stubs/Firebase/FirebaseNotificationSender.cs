// Stand-in for Firebase push notifications: writes each notification it is asked to send as a JSON
// file into OutputFolder instead of sending it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace DALTATO.Firebase
{
    public static class FirebaseNotificationSender
    {
        public static string OutputFolder { get; set; }

        public static string Send(string title, string body, object data, IEnumerable<int> userIds)
        {
            Directory.CreateDirectory(OutputFolder);
            string path = Path.Combine(OutputFolder, $"{DateTime.Now:yyyyMMddHHmmssfff}-{Guid.NewGuid():N}.json");
            var notification = new { title, body, data, userIds = userIds?.ToList() ?? new List<int>() };
            File.WriteAllText(path, JsonSerializer.Serialize(notification, new JsonSerializerOptions { WriteIndented = true }));
            return path;
        }
    }
}
