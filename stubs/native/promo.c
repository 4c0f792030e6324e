/* Stands in for the promo plugin's native functions (AlvaraPromoUnity's [DllImport("__Internal")] externs): each prints its call, and the loads report back through UnitySendMessage as the plugin does. */
#include <stdio.h>

static void (*UnitySendMessage)(const char *obj, const char *method, const char *msg);
static int initialized;

/* The engine stand-in hands over its UnitySendMessage when it maps "__Internal". */
void _setUnitySendMessage(void (*f)(const char *, const char *, const char *))
{
	UnitySendMessage = f;
}

/* A load reports success, or failure before init. */
static void report(const char *method, const char *msg)
{
	if (initialized)
		UnitySendMessage("AlvaraPromoManager", method, msg);
	else
		UnitySendMessage("AlvaraPromoManager", "AlvaraPromoFailed", "promo not initialized");
}

/* C# bool is marshalled as a 4-byte BOOL. */
void _initPromoWithDebug(int flag)
{
	printf("[promo] _initPromoWithDebug(%s)\n", flag ? "True" : "False");
	fflush(stdout);
	initialized = 1;
}

void _presentPromoImageVideo(void)
{
	printf("[promo] _presentPromoImageVideo()\n");
	fflush(stdout);
	report("AlvaraPromoImageVideoLoadSuccess", "imageVideo");
}

void _showWindowVideoViewWithOrigin_X(int x, int y, int width, int height, float angle)
{
	printf("[promo] _showWindowVideoViewWithOrigin_X(%d, %d, %d, %d, %g)\n", x, y, width, height, angle);
	fflush(stdout);
	report("AlvaraPromoWindowVideoLoadSuccess", "windowVideo");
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
	report("AlvaraPromoIconAndTitleLoadSuccess", "https://promo-img.example/icon.png&22222222222");
}
