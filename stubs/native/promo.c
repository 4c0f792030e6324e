/* Stands in for the promo plugin's native functions (AlvaraPromoUnity's [DllImport("__Internal")] externs): each prints its call. */
#include <stdio.h>

/* C# bool is marshalled as a 4-byte BOOL. */
void _initPromoWithDebug(int flag)
{
	printf("[promo] _initPromoWithDebug(%s)\n", flag ? "True" : "False");
	fflush(stdout);
}

void _presentPromoImageVideo(void)
{
	printf("[promo] _presentPromoImageVideo()\n");
	fflush(stdout);
}

void _showWindowVideoViewWithOrigin_X(int x, int y, int width, int height, float angle)
{
	printf("[promo] _showWindowVideoViewWithOrigin_X(%d, %d, %d, %d, %g)\n", x, y, width, height, angle);
	fflush(stdout);
}

void _removeWindowVideo(void)
{
	printf("[promo] _removeWindowVideo()\n");
	fflush(stdout);
}

void _openAppUrl(void)
{
	printf("[promo] _openAppUrl()\n");
	fflush(stdout);
}

void _iconTitleShowReport(void)
{
	printf("[promo] _iconTitleShowReport()\n");
	fflush(stdout);
}
