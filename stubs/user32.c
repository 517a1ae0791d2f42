/*
 * Stand-in for the three user32.dll functions that Program imports; Mono has no user32.dll and
 * loads this library (libuser32.so) from beside the exe instead. Each returns false and does
 * nothing else.
 */
int IsIconic( void *hWnd ) { return 0; }
int ShowWindowAsync( void *hWnd, int nCmdShow ) { return 0; }
int SetForegroundWindow( void *hWnd ) { return 0; }
