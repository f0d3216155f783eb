/*
 * Stand-in for the Windows user32 functions that SystemMenu imports, for Linux, which has no
 * user32. Built into libuser32.so, which Mono loads for "user32.dll". It keeps no menu: each
 * call succeeds and writes one line to stderr naming the call and the item.
 */
#include <stdio.h>

void *GetSystemMenu( void *hWnd, int bRevert )
{
    fprintf( stderr, "user32 stand-in: GetSystemMenu(%s)\n", bRevert ? "revert" : "get" );
    return bRevert ? NULL : hWnd;
}

int AppendMenu( void *hMenu, int uFlags, int uIDNewItem, const char *lpNewItem )
{
    if ( uFlags & 0x0800 )
    {
        fprintf( stderr, "user32 stand-in: AppendMenu(separator)\n" );
    }
    else
    {
        fprintf( stderr, "user32 stand-in: AppendMenu(%d, \"%s\")\n", uIDNewItem, lpNewItem );
    }
    return 1;
}
