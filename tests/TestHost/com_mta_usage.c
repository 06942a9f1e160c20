/* Stands in, for the tests on Linux only, for the MTA-usage pair of the Windows COM base library
   (api-ms-win-core-com-l1-1-0.dll). The WinRT runtime takes an MTA cookie before its first activation
   and gives it back in a finalizer; without the library that finalizer throws and ends the test host.
   With this pair the activation itself still fails, as an exception in the code that asked for it. */
int CoIncrementMTAUsage(void **cookie) { *cookie = 0; return 0; }
int CoDecrementMTAUsage(void *cookie) { (void)cookie; return 0; }
