using System;
using System.Globalization;

namespace SkypeChatExporter
{
    /// <summary>
    /// One chat message as read from any of the three database layouts.
    /// </summary>
    public class SkypeMessage
    {
        public string sender { get; set; }
        public string senderID { get; set; }
        public string conversationId { get; set; }
        public DateTime msgDate { get; set; }

        /// <summary>
        /// The message text in its stored form; empty until setData is called.
        /// </summary>
        public string msgData { get; private set; } = "";

        public void setData(string data)
        {
            msgData = data;
        }

        /// <summary>
        /// Desktop 7.x stores Unix seconds, Lite 1.x Unix milliseconds and 8.x ISO-8601 text such
        /// as "2018-01-02T03:04:05.000Z". The result is in local time.
        /// </summary>
        public void setDate(string date, int databaseType)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            if (databaseType == DatabaseType.Skype7x_Desktop)
                msgDate = epoch.AddSeconds(Int64.Parse(date)).ToLocalTime();
            else if (databaseType == DatabaseType.SkypeLite1x_Mobile)
                msgDate = epoch.AddMilliseconds(Int64.Parse(date)).ToLocalTime();
            else if (databaseType == DatabaseType.Skype8x_Mobile)
                msgDate = DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal).ToLocalTime();
        }
    }
}
