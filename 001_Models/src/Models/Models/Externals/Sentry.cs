/*
 * Holds read-only error-reporting settings: the constructor sets the DSN and environment, while
 * stack traces, default PII and a ten-second shutdown timeout are fixed.
 */
using System;

namespace Models.Externals
{
  public sealed class Sentry
  {
    public string SentryDSN { get; }
    public string Environment { get; }
    public bool AttachStacktrace { get; } = true;
    public bool SendDefaultPii { get; } = true;
    public TimeSpan ShutdownTimeout { get; } = TimeSpan.FromSeconds(10.0);

    public Sentry(string sentryDsn, string sentryEnv)
    {
      SentryDSN = sentryDsn;
      Environment = sentryEnv;
    }
  }
}
