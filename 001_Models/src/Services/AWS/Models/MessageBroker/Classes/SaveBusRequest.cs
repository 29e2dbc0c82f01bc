/*
 * Carries a bus message with its ids, token, message type, trace id and an untyped body. The
 * constructor sets every value; BodyId has no setter, so it keeps its constructor value, while the
 * other properties stay writable.
 */
namespace Models.ServiceBusMessages
{
    public sealed class SaveBusRequest
    {
        public SaveBusRequest(string id, string bodyId, string token, string messageType, object body, string traceId)
        {
            Id = id;
            BodyId = bodyId;
            Token = token;
            MessageType = messageType;
            Body = body;
            TraceId = traceId;
        }

        public string Id { get; set; }

        public string BodyId { get; }

        public string TraceId { get; set; }

        public string Token { get; set; }

        public string MessageType { get; set; }

        public object Body { get; set; }

    }
}
