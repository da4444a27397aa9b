/*
 * Stand-in, not the real thing: it plays the part of Windows' COM activation (CoCreateInstance
 * from ole32.dll) and of the PPlayerLib player control (CLSID F3E70CEA-956E-49CC-B444-73AFE593AD7F)
 * so that the interop library runs under Mono on Linux. The control is a media player with a
 * renderer and a network downloader; this stand-in downloads, decodes and shows nothing. It keeps
 * the play state, the time spent playing and the settings, and calls the play-state event on the
 * sinks advised on its connection point. What needs decoded media (total time, video size,
 * buffering and download figures, seekability, advertisement times and count-down) answers 0.
 * The project's build compiles it into stubs/libole32.so; Mono finds it through LD_LIBRARY_PATH.
 */
#include <iconv.h>
#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <uchar.h>
#include <unistd.h>

typedef int32_t HRESULT;
typedef char16_t *BSTR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct { uint16_t vt, r1, r2, r3; union { int32_t i4; BSTR bstr; void *unk; char raw[16]; } u; } VARIANT;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_FAIL ((HRESULT)0x80004005)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)
#define VT_EMPTY 0
#define VT_I4 3
#define VT_BSTR 8
#define VT_DISPATCH 9
#define VT_UNKNOWN 13

/* Calls slot n of a COM object's vtable as a function of the given type. */
#define SLOT(obj, n, type) ((type)(*(void ***)(obj))[n])
#define ADDREF(obj) SLOT(obj, 1, uint32_t (*)(void *))(obj)
#define RELEASE(obj) SLOT(obj, 2, uint32_t (*)(void *))(obj)

enum { CLOSED, OPENED, PLAYING, PAUSED, STOPPED };

static const GUID CLSID_XPPlayer = {0xF3E70CEA, 0x956E, 0x49CC, {0xB4, 0x44, 0x73, 0xAF, 0xE5, 0x93, 0xAD, 0x7F}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IXPPlayer = {0x160085C4, 0x1A3E, 0x44A3, {0x9E, 0x70, 0x5D, 0x4F, 0xB5, 0x8F, 0xCC, 0xBB}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_IXPPlayerEvents = {0x2EA151C6, 0x0C16, 0x4F7B, {0xA8, 0xED, 0x6E, 0x1A, 0x25, 0x4A, 0x06, 0x58}};

typedef struct Setting { struct Setting *next; BSTR name; VARIANT value; } Setting;
typedef struct { uint32_t cookie; void *sink; } Sink;

/* One object with three interfaces: the player (also IUnknown and IDispatch), its connection
   point container, and the one connection point, which answers QueryInterface for itself. */
typedef struct {
    void **player_vtbl, **container_vtbl, **point_vtbl;
    uint32_t refs, next_cookie;
    int state, nsinks;
    double played, since; /* seconds played before the current play; clock when it began */
    Setting *settings;
    Sink *sinks;
} Player;

#define FROM(iface, field) ((Player *)((char *)(iface) - offsetof(Player, field)))

static int same_guid(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static uint32_t bstr_bytes(BSTR s) { return s ? ((uint32_t *)s)[-1] : 0; }

/* A BSTR as Mono frees it: malloc'd, 4-byte length in bytes before the text, 16-bit 0 after. */
static BSTR bstr_new(const char16_t *text, uint32_t bytes)
{
    char *m = malloc(4 + bytes + 2);
    memcpy(m, &bytes, 4);
    memcpy(m + 4, text, bytes);
    memset(m + 4 + bytes, 0, 2);
    return (BSTR)(m + 4);
}

static void variant_clear(VARIANT *v)
{
    if (v->vt == VT_BSTR && v->u.bstr) free((char *)v->u.bstr - 4);
    if ((v->vt == VT_UNKNOWN || v->vt == VT_DISPATCH) && v->u.unk) RELEASE(v->u.unk);
}

static void variant_copy(VARIANT *to, const VARIANT *from)
{
    *to = *from;
    if (from->vt == VT_BSTR && from->u.bstr) to->u.bstr = bstr_new(from->u.bstr, bstr_bytes(from->u.bstr));
    if ((from->vt == VT_UNKNOWN || from->vt == VT_DISPATCH) && from->u.unk) ADDREF(from->u.unk);
}

static Setting *find(Player *p, const char16_t *name)
{
    for (Setting *s = p->settings; s; s = s->next) {
        const char16_t *a = s->name, *b = name ? name : u"";
        while (*a && *a == *b) a++, b++;
        if (*a == *b) return s;
    }
    return NULL;
}

static void set_value(Player *p, const char16_t *name, const VARIANT *value)
{
    Setting *s = find(p, name);
    if (s) {
        variant_clear(&s->value);
    } else {
        const char16_t *n = name ? name : u"";
        uint32_t bytes = 0;
        while (n[bytes / 2]) bytes += 2;
        s = calloc(1, sizeof *s);
        s->name = bstr_new(n, bytes);
        s->next = p->settings;
        p->settings = s;
    }
    variant_copy(&s->value, value);
}

static void set_int(Player *p, const char16_t *name, int n)
{
    VARIANT v = {VT_I4};
    v.u.i4 = n;
    set_value(p, name, &v);
}

static void set_text(Player *p, const char16_t *name, BSTR text)
{
    VARIANT v = {VT_BSTR};
    v.u.bstr = text;
    set_value(p, name, &v);
}

static int get_int(Player *p, const char16_t *name)
{
    Setting *s = find(p, name);
    return s && s->value.vt == VT_I4 ? s->value.u.i4 : 0;
}

static double clock_seconds(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

/* Calls OnPlayStateChange(new state, state left) on every advised sink, through vtable slot 7;
   a copy of the list is walked, so a handler may add or remove handlers. */
static void fire(Player *p, int state, int left)
{
    int n = p->nsinks;
    void *sinks[n + 1];
    for (int i = 0; i < n; i++) {
        sinks[i] = p->sinks[i].sink;
        ADDREF(sinks[i]);
    }
    for (int i = 0; i < n; i++) {
        SLOT(sinks[i], 7, HRESULT (*)(void *, uint32_t, uint32_t))(sinks[i], state, left);
        RELEASE(sinks[i]);
    }
}

static int go(Player *p, int state)
{
    int left = p->state;
    if (left == PLAYING) p->played += clock_seconds() - p->since;
    if (state == PLAYING) p->since = clock_seconds();
    p->state = state;
    if (state != left) fire(p, state, left);
    return 1;
}

/* IUnknown of the player and of its container */

static uint32_t add_ref(Player *p) { return __atomic_add_fetch(&p->refs, 1, __ATOMIC_SEQ_CST); }

static uint32_t release(Player *p)
{
    uint32_t refs = __atomic_sub_fetch(&p->refs, 1, __ATOMIC_SEQ_CST);
    if (refs) return refs;
    while (p->settings) {
        Setting *s = p->settings;
        p->settings = s->next;
        free((char *)s->name - 4);
        variant_clear(&s->value);
        free(s);
    }
    for (int i = 0; i < p->nsinks; i++) RELEASE(p->sinks[i].sink);
    free(p->sinks);
    free(p);
    return 0;
}

static HRESULT query(Player *p, const GUID *iid, void **out)
{
    if (same_guid(iid, &IID_IUnknown) || same_guid(iid, &IID_IDispatch) || same_guid(iid, &IID_IXPPlayer)) {
        *out = &p->player_vtbl;
    } else if (same_guid(iid, &IID_IConnectionPointContainer)) {
        *out = &p->container_vtbl;
    } else {
        *out = NULL;
        return E_NOINTERFACE;
    }
    add_ref(p);
    return S_OK;
}

static HRESULT Player_QueryInterface(void *this, const GUID *iid, void **out) { return query(FROM(this, player_vtbl), iid, out); }
static uint32_t Player_AddRef(void *this) { return add_ref(FROM(this, player_vtbl)); }
static uint32_t Player_Release(void *this) { return release(FROM(this, player_vtbl)); }
static HRESULT NotImplemented(void) { return E_NOTIMPL; }

/* IXPPlayer */

#define P FROM(this, player_vtbl)

static HRESULT Init(void *this, uint32_t bStart) { set_int(P, u"Init", bStart); return S_OK; }

static HRESULT Open(void *this, BSTR url, BSTR playType, int useWMP, int enableVideoSprite, int *ret)
{
    *ret = 0;
    if (bstr_bytes(url) == 0) return S_OK;
    set_text(P, u"Url", url);
    set_text(P, u"PlayType", playType);
    *ret = go(P, OPENED);
    P->played = 0;
    return S_OK;
}

static HRESULT Start(void *this, int result, int *ret)
{
    int s = P->state;
    *ret = s == OPENED || s == PAUSED || s == STOPPED ? go(P, PLAYING) : 0;
    return S_OK;
}

static HRESULT Stop(void *this, int *ret) { *ret = P->state == PLAYING || P->state == PAUSED ? go(P, STOPPED) : 0; return S_OK; }
static HRESULT Close(void *this) { if (P->state != CLOSED) go(P, CLOSED); return S_OK; }
static HRESULT Pause(void *this, int hideVideo, int *ret) { *ret = P->state == PLAYING ? go(P, PAUSED) : 0; return S_OK; }
static HRESULT Resume(void *this, int *ret) { *ret = P->state == PAUSED ? go(P, PLAYING) : 0; return S_OK; }

static HRESULT GetPlayedTime(void *this, int *ret)
{
    *ret = (int)(P->played + (P->state == PLAYING ? clock_seconds() - P->since : 0));
    return S_OK;
}

/* Every figure that needs decoded media. */
static HRESULT NoMedia(void *this, int *ret) { *ret = 0; return S_OK; }

static HRESULT GetVolume(void *this, int *ret) { *ret = get_int(P, u"Volume"); return S_OK; }
static HRESULT SetVolume(void *this, int volume, int *ret) { set_int(P, u"Volume", volume); *ret = 1; return S_OK; }
static HRESULT SetUIMode(void *this, BSTR mode, int *ret) { set_text(P, u"UIMode", mode); *ret = 1; return S_OK; }
static HRESULT EnterFullScreen(void *this) { set_int(P, u"FullScreen", 1); return S_OK; }
static HRESULT ExistFullScreen(void *this) { set_int(P, u"FullScreen", 0); return S_OK; }
static HRESULT SetMute(void *this, int muted) { set_int(P, u"Mute", muted); return S_OK; }
static HRESULT GetPlayState(void *this, int *ret) { *ret = P->state; return S_OK; }

static HRESULT InitVideoSprite(void *this, BSTR value, int enableSprite)
{
    set_text(P, u"VideoSprite", value);
    set_int(P, u"EnableSprite", enableSprite);
    return S_OK;
}

static HRESULT SetXldapEnable(void *this, int enable) { set_int(P, u"XldapEnable", enable); return S_OK; }
static HRESULT SetXldapType(void *this, BSTR type) { set_text(P, u"XldapType", type); return S_OK; }
static HRESULT SetInfo(void *this, BSTR info) { set_text(P, u"Info", info); return S_OK; }

static HRESULT GetInfo(void *this, BSTR *ret)
{
    Setting *s = find(P, u"Info");
    BSTR info = s && s->value.vt == VT_BSTR ? s->value.u.bstr : NULL;
    *ret = bstr_new(info ? info : u"", bstr_bytes(info));
    return S_OK;
}

static HRESULT SetScrollXmlPath(void *this, BSTR path) { set_text(P, u"ScrollXmlPath", path); return S_OK; }

static HRESULT SetPlayerSize(void *this, int cx, int cy)
{
    set_int(P, u"PlayerWidth", cx);
    set_int(P, u"PlayerHeight", cy);
    return S_OK;
}

static HRESULT GetPlayerWidth(void *this, int *ret) { *ret = get_int(P, u"PlayerWidth"); return S_OK; }
static HRESULT GetPlayerHeight(void *this, int *ret) { *ret = get_int(P, u"PlayerHeight"); return S_OK; }

/* No dialog can open here: the answer is the folder it opens at, the current directory. */
static HRESULT OpenDirDialog(void *this, BSTR *ret)
{
    char dir[4096], *in = dir;
    char16_t text[4096];
    char *out = (char *)text;
    size_t inleft, outleft = sizeof text;
    if (!getcwd(dir, sizeof dir)) return E_FAIL;
    inleft = strlen(dir);
    iconv_t utf16 = iconv_open("UTF-16LE", "UTF-8");
    iconv(utf16, &in, &inleft, &out, &outleft);
    iconv_close(utf16);
    *ret = bstr_new(text, sizeof text - outleft);
    return S_OK;
}

static HRESULT Put(void *this, BSTR name, VARIANT value, int *ret) { set_value(P, name, &value); *ret = 1; return S_OK; }

static HRESULT Get(void *this, BSTR name, VARIANT *ret)
{
    Setting *s = find(P, name);
    VARIANT empty = {VT_EMPTY};
    variant_copy(ret, s ? &s->value : &empty);
    return S_OK;
}

#undef P

static void *player_vtbl[] = {
    Player_QueryInterface, Player_AddRef, Player_Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented,
    Init, Open, Start, Stop, Close, Pause, Resume, GetPlayedTime,
    NoMedia /* GetTotalTime */, NoMedia /* GetVideoWidth */, NoMedia /* GetVideoHeight */,
    GetVolume, SetVolume, SetUIMode,
    NoMedia /* GetBufferingProgress */, NoMedia /* GetAdvPlayedTime */, NoMedia /* GetAdvTotalTime */,
    NoMedia /* GetDownloadSpeed */, NoMedia /* GetDownloadProgress */,
    EnterFullScreen, ExistFullScreen, NoMedia /* IsSeekable */, SetMute, GetPlayState,
    InitVideoSprite, SetXldapEnable, SetXldapType, SetInfo, GetInfo, SetScrollXmlPath,
    NoMedia /* GetAdvCountDown */, SetPlayerSize, GetPlayerWidth, GetPlayerHeight,
    OpenDirDialog, Put, Get,
};

/* IConnectionPointContainer */

static HRESULT Container_QueryInterface(void *this, const GUID *iid, void **out) { return query(FROM(this, container_vtbl), iid, out); }
static uint32_t Container_AddRef(void *this) { return add_ref(FROM(this, container_vtbl)); }
static uint32_t Container_Release(void *this) { return release(FROM(this, container_vtbl)); }

static HRESULT FindConnectionPoint(void *this, const GUID *iid, void **out)
{
    Player *p = FROM(this, container_vtbl);
    if (!same_guid(iid, &IID_IXPPlayerEvents)) {
        *out = NULL;
        return CONNECT_E_NOCONNECTION;
    }
    *out = &p->point_vtbl;
    add_ref(p);
    return S_OK;
}

static void *container_vtbl[] = {
    Container_QueryInterface, Container_AddRef, Container_Release,
    NotImplemented /* EnumConnectionPoints */, FindConnectionPoint,
};

/* IConnectionPoint for _IXPPlayerEvents */

static HRESULT Point_QueryInterface(void *this, const GUID *iid, void **out)
{
    if (!same_guid(iid, &IID_IUnknown) && !same_guid(iid, &IID_IConnectionPoint)) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    *out = this;
    add_ref(FROM(this, point_vtbl));
    return S_OK;
}

static uint32_t Point_AddRef(void *this) { return add_ref(FROM(this, point_vtbl)); }
static uint32_t Point_Release(void *this) { return release(FROM(this, point_vtbl)); }
static HRESULT GetConnectionInterface(void *this, GUID *iid) { *iid = IID_IXPPlayerEvents; return S_OK; }

static HRESULT GetConnectionPointContainer(void *this, void **out)
{
    Player *p = FROM(this, point_vtbl);
    *out = &p->container_vtbl;
    add_ref(p);
    return S_OK;
}

static HRESULT Advise(void *this, void *unknown, uint32_t *cookie)
{
    Player *p = FROM(this, point_vtbl);
    void *sink = NULL;
    if (!unknown || SLOT(unknown, 0, HRESULT (*)(void *, const GUID *, void **))(unknown, &IID_IXPPlayerEvents, &sink) < 0) return CONNECT_E_CANNOTCONNECT;
    p->sinks = realloc(p->sinks, (p->nsinks + 1) * sizeof(Sink));
    p->sinks[p->nsinks].cookie = *cookie = ++p->next_cookie;
    p->sinks[p->nsinks++].sink = sink;
    return S_OK;
}

static HRESULT Unadvise(void *this, uint32_t cookie)
{
    Player *p = FROM(this, point_vtbl);
    for (int i = 0; i < p->nsinks; i++) {
        if (p->sinks[i].cookie != cookie) continue;
        RELEASE(p->sinks[i].sink);
        memmove(&p->sinks[i], &p->sinks[i + 1], (--p->nsinks - i) * sizeof(Sink));
        return S_OK;
    }
    return CONNECT_E_NOCONNECTION;
}

static void *point_vtbl[] = {
    Point_QueryInterface, Point_AddRef, Point_Release,
    GetConnectionInterface, GetConnectionPointContainer, Advise, Unadvise,
    NotImplemented /* EnumConnections */,
};

/* Windows' COM activation, for the player's CLSID alone. */
HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    if (!same_guid(clsid, &CLSID_XPPlayer)) {
        *out = NULL;
        return REGDB_E_CLASSNOTREG;
    }
    Player *p = calloc(1, sizeof *p);
    p->player_vtbl = player_vtbl;
    p->container_vtbl = container_vtbl;
    p->point_vtbl = point_vtbl;
    p->refs = 1;
    HRESULT hr = query(p, iid, out);
    release(p);
    return hr;
}
