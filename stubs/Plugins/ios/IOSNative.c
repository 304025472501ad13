/* Stand-in for the iOS player's native side (the "__Internal" symbols IOSHelper.cs calls): no phone here. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Strings handed back are heap copies: the .NET marshaller frees them. */
static char *copy(const char *s)
{
    char *r = malloc(strlen(s) + 1);
    if (r) strcpy(r, s);
    return r;
}

/* No login, share, copy, photo, album, analytics or other app here: each takes its arguments and returns. */
void callWeiXinLogin(void) {}
void callWeiXinShare(int type, const char *url, const char *title, const char *message, const char *imagePath, const char *extInfo) {}
void callCopyStr(const char *msg) {}
void callDefineHeadPhoto(int type, int width, int height, const char *path, const char *headName) {}
void callSaveImageToLibrary(const char *imagePath) {}
void callLoginAnalytics(const char *method, int isSuccess) {}
void callRegisterAnalytics(const char *method, int isSuccess) {}
void callPurchaseAnalytics(const char *goodsId, const char *goodsName, double price, int isSuccess, int goodsCount) {}
void callOpenApp(const char *name) {}

/* No payment service: nothing is bought and no purchase is reported. */
void callPhonePay(int payType, const char *productId, const char *productName, const char *productDes, const char *price,
    const char *orderId, const char *userId, const char *userName, const char *payCode, const char *notifyUrl,
    const char *extinfo1, const char *extinfo2) {}

/* No app opened this one through a scheme, and there is no app bundle. */
char *callGetSchemeInfo(void) { return copy(""); }
char *callGetBundleInfoByKey(const char *key) { return copy(""); }

/* No battery to ask: unknown. */
int callGetBatteryLevel(void) { return -1; }

/* This machine's id (/etc/machine-id), empty when it has none. */
char *callGetUUID(void)
{
    char id[128] = "";
    FILE *f = fopen("/etc/machine-id", "r");
    if (f)
    {
        if (!fgets(id, sizeof id, f)) id[0] = 0;
        fclose(f);
    }
    id[strcspn(id, "\r\n")] = 0;
    return copy(id);
}
