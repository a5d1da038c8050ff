// Stand-in for the MKS Integrity client (its GUI), which is not on these machines. SetLintPath
// only checks that a process whose name contains "IntegrityClient" runs, so this program does
// nothing but wait until it is stopped. Its apphost, bin/<Configuration>/net10.0/IntegrityClient,
// is a native executable and so shows under that process name.
System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
