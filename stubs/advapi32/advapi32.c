/* Stand-in for advapi32.dll, the Windows service control manager's library: mono-service has no
   service control manager to report to, so SetServiceStatus only answers TRUE. Built as
   libadvapi32.so beside SolroVik.exe. */
int SetServiceStatus(void *handle, void *serviceStatus)
{
    return 1;
}
