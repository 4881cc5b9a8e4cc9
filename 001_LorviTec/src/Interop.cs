using System.Security;
