/* Stand-in for the user32 calls of frmPrincipal's window drag. There is no Windows window
 * manager here to move the window, so both calls do nothing. */
void ReleaseCapture(void)
{
}

void SendMessage(void *window, int message, int wparam, int lparam)
{
}
