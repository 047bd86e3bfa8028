/*
 * Event arguments carrying a username and password, set in the constructor and read-only outside
 * the class.
 */
using System;

namespace NorneRix.Framework {
    public class LogInEventArgs : EventArgs {
        public LogInEventArgs(string username, string password) {
            Username = username;
            Password = password;
        }

        public string Username { get; private set; }
        public string Password { get; private set; }
    }


}
