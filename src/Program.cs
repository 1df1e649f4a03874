using System;

namespace ServiceTerminator1
{
    static class Program
    {
        // Starts the one job; the send runs on a pool thread, so the process stays up until Enter.
        static void Main(string[] args)
        {
            new EmailWrapper().EmailUser(args[0], args[1], args[2]);
            Console.ReadLine();
        }
    }
}
