// Stand-in for the mail service's client (Microsoft.Graph): only the members that Security calls.
// PostAsync writes the message into the outbox folder that SECURITY_MAIL_OUTBOX names, one file a mail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Azure.Core;

namespace Microsoft.Graph
{
    public class GraphServiceClient
    {
        /// <summary>
        /// The credential is ignored here; the real client uses it to get access tokens.
        /// </summary>
        public GraphServiceClient(TokenCredential tokenCredential)
        {
        }

        public UsersCollection Users { get; } = new UsersCollection();
    }

    public class UsersCollection
    {
        public UserRequestBuilder this[string address] => new UserRequestBuilder(address);
    }

    public class UserRequestBuilder
    {
        private readonly string m_Address;

        public UserRequestBuilder(string address)
        {
            m_Address = address;
        }

        /// <summary>
        /// saveToSentItems is ignored here; the real request passes it on so the service keeps a
        /// copy in Sent Items.
        /// </summary>
        public SendMailRequestBuilder SendMail(Message message, bool saveToSentItems)
        {
            return new SendMailRequestBuilder(m_Address, message);
        }
    }

    public class SendMailRequestBuilder
    {
        private readonly string m_From;
        private readonly Message m_Message;

        public SendMailRequestBuilder(string from, Message message)
        {
            m_From = from;
            m_Message = message;
        }

        public SendMailRequestBuilder Request()
        {
            return this;
        }

        public Task PostAsync()
        {
            return Task.Run(() =>
            {
                string outbox = Environment.GetEnvironmentVariable("SECURITY_MAIL_OUTBOX");
                if (string.IsNullOrEmpty(outbox))
                {
                    throw new InvalidOperationException("SECURITY_MAIL_OUTBOX names no outbox folder.");
                }
                Directory.CreateDirectory(outbox);
                var mail = new StringBuilder();
                mail.AppendLine("From: " + m_From);
                mail.AppendLine("To: " + Addresses(m_Message.ToRecipients));
                mail.AppendLine("Cc: " + Addresses(m_Message.CcRecipients));
                mail.AppendLine("Subject: " + m_Message.Subject);
                mail.AppendLine();
                mail.Append(m_Message.Body?.Content);
                string name = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".eml";
                File.WriteAllText(Path.Combine(outbox, name), mail.ToString());
            });
        }

        private static string Addresses(IEnumerable<Recipient> recipients)
        {
            return recipients == null ? "" : string.Join(", ", recipients.Select(r => r.EmailAddress?.Address));
        }
    }

    public class Message
    {
        public string Subject { get; set; }
        public ItemBody Body { get; set; }
        public IEnumerable<Recipient> ToRecipients { get; set; }
        public IEnumerable<Recipient> CcRecipients { get; set; }
    }

    public class ItemBody
    {
        public BodyType? ContentType { get; set; }
        public string Content { get; set; }
    }

    public enum BodyType
    {
        Text,
        Html
    }

    public class Recipient
    {
        public EmailAddress EmailAddress { get; set; }
    }

    public class EmailAddress
    {
        public string Address { get; set; }
    }
}
