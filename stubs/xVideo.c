/*
 * stubs/xVideo.c: a plain stand-in for the native xVideo.dll media engine.
 *
 * The real engine is Windows-only (DirectShow graphs, video renderers, capture hardware) and no
 * registry serves it. This file is built by gcc into libxVideo.so, which Mono loads for
 * [DllImport("xVideo.dll")] (stubs/stubs.targets). It exports what src/Functions.cs declares and
 * computes what it reports from its input: the header of a WAV (PCM or float) or YUV4MPEG2 (4:2:0)
 * file, and the calls made on a channel. Nothing is shown on a screen or played on a sound card.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef uint16_t WCHAR;     /* the delegates marshal LPWStr: UTF-16 */
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef void (*SYNCPROC)(uint32_t chan, uint32_t sync, uint32_t data, void *user);
typedef void (*ENUMPROC)(const WCHAR *name, GUID guid, void *user);
typedef void (*FILTERPROC)(void *filter, const WCHAR *name, int pp, void *user);
typedef int (*STREAMPROC)(uint32_t format, const WCHAR *name, uint32_t index, int enabled, void *user);
typedef void (*VCLOSEPROC)(void *user);
typedef void (*VDATAPROC)(void *buffer, uint32_t len, void *user);
typedef int (*VCREATEPROC)(uint32_t width, uint32_t height, uint32_t type, void *user);

/* The C# side's values */
enum { STATE_PLAYING = 1, STATE_PAUSED = 2, STATE_STOPPED = 3 };            /* xVideo_ChannelState */
enum { POS_SEC, POS_FRAME, POS_MILISEC, POS_REFTIME };                      /* xVideo_POSITION */
enum { ATTRIB_VOL = 1, ATTRIB_PAN, ATTRIB_RATE, ATTRIB_ALPHA, ATTRIB_3DMODE };  /* xVideo_ATTRIBUTES */
enum { CAPTURE_AUDIO = 1, CAPTURE_VIDEO = 2 };                              /* xVideo_CAPTURE */
enum { FORMAT_AUDIO = 1, FORMAT_VIDEO = 2 };                                /* CoreDecoder_Decoders */
#define SYNC_END 1                                                          /* xVideo_SYNC_CODES */
#define TYPE_IYUV 4                                                         /* xVideo_TYPE */

#define MAXCHANS 64
#define MAXPLUGINS 16
#define MAXWINDOWS 8
#define MAXFX 64
#define MAXFILTERS (2 + MAXPLUGINS + 2)

typedef struct
{
    float AvgTimePerFrame;      /* 100 ns units */
    int Height, Width, nChannels;
    uint32_t freq, wBits;
    int floatingpoint;
} CHANNELINFO;                  /* xVideo_ChannelInfo */

typedef struct
{
    float MinValue, MaxValue, DefaultValue, StepSize;
    uint32_t type;
} COLORSRANGE;                  /* xVideo_ColorsRange */

typedef struct
{
    uint32_t handle, type;
    char name[260];
} PLUGIN;

typedef struct
{
    uint32_t handle;            /* 0: a free slot */
    uint32_t flags;
    void *window;
    char path[1024];
    int live;
    int channels, freq, bits, isfloat;
    int width, height;
    double fps;
    long frames, first_frame;   /* first_frame: file offset of the first FRAME line */
    double length;              /* seconds; 0 for a live channel */
    int state;
    double pos, clock;          /* pos: seconds at clock */
    float attrib[6];
    SYNCPROC sync;
    PLUGIN plugins[MAXPLUGINS]; /* the plugins loaded when the channel was opened */
    const char *sources[2];     /* the file's path, or the capture devices' names */
    int nsources;
    void *windows[MAXWINDOWS];
    int rects[MAXWINDOWS][4];
    int nwindows;
    float colors[4];
    int audiodevice;
    VCLOSEPROC vclose;
    VDATAPROC vdata;
    void *vuser;
} CHANNEL;

typedef struct
{
    uint32_t handle, chan;
    int type;
    unsigned char params[40];
} EFFECT;

static CHANNEL channels[MAXCHANS];
static PLUGIN plugins[MAXPLUGINS];
static EFFECT effects[MAXFX];
static uint32_t lastchannel, lastplugin, lastfx;
static VCLOSEPROC vclose;
static VDATAPROC vdata;
static VCREATEPROC vcreate;
static void *vuser;

/* Parameter sizes of the xVideoFX_ structs (float and LONG are 4 bytes each), by xVideo_FX */
static const int fxsize[9] = { 0, 16, 12, 28, 24, 20, 28, 12, 4 };

/* Stands for the machine's capture hardware: two video and two audio devices */
static const char *videodevices[2] = { "Stand-in Video Capture 1", "Stand-in Video Capture 2" };
static const int videoformats[2][3] = { { 640, 480, 30 }, { 320, 240, 25 } };   /* width, height, fps */
static const char *audiodevices[2] = { "Stand-in Audio Capture 1", "Stand-in Audio Capture 2" };
static const int audioformats[2][3] = { { 48000, 2, 16 }, { 44100, 1, 16 } };   /* rate, channels, bits */

/* Stands for the machine's audio outputs */
static const char *audiooutputs[2] = { "Default DirectSound Device", "Null Audio Renderer" };

/* Stands for the video renderer's color controls, by xVideo_ColorControlsFlags: min, max, default, step */
static const uint32_t colorcontrols[4] = { 1, 2, 4, 8 };
static const float colorranges[4][4] = { { -100, 100, 0, 1 }, { 0, 10, 1, 0.01f }, { -180, 180, 0, 1 }, { 0, 10, 1, 0.01f } };

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static const WCHAR *wide(const char *s, WCHAR *w, int n)
{
    int i = 0;
    while (*s && i < n - 2)
    {
        unsigned char b = (unsigned char)*s++;
        int more = b >= 0xF0 ? 3 : b >= 0xE0 ? 2 : b >= 0xC0 ? 1 : 0;
        uint32_t cp = more ? (b & (0x3F >> more)) : b;
        while (more-- > 0 && (*s & 0xC0) == 0x80)
            cp = (cp << 6) | (*s++ & 0x3F);
        if (cp >= 0x10000)
        {
            cp -= 0x10000;
            w[i++] = (WCHAR)(0xD800 | (cp >> 10));
            cp = 0xDC00 | (cp & 0x3FF);
        }
        w[i++] = (WCHAR)cp;
    }
    w[i] = 0;
    return w;
}

static CHANNEL *get(uint32_t handle)
{
    for (int i = 0; handle && i < MAXCHANS; i++)
        if (channels[i].handle == handle)
            return &channels[i];
    return NULL;
}

static CHANNEL *newchannel(void *window, uint32_t flags)
{
    for (int i = 0; i < MAXCHANS; i++)
    {
        CHANNEL *c = &channels[i];
        if (c->handle)
            continue;
        memset(c, 0, sizeof *c);
        c->handle = ++lastchannel;
        c->window = window;
        c->flags = flags;
        c->state = STATE_STOPPED;
        c->attrib[ATTRIB_VOL] = 100;
        c->attrib[ATTRIB_RATE] = 1;
        c->attrib[ATTRIB_ALPHA] = 100;
        memcpy(c->plugins, plugins, sizeof plugins);
        for (int k = 0; k < 4; k++)
            c->colors[k] = colorranges[k][2];
        return c;
    }
    return NULL;
}

static long framesize(CHANNEL *c)
{
    return (long)c->width * c->height + 2L * ((c->width + 1) / 2) * ((c->height + 1) / 2);
}

/* Runs the clock of a playing channel; at the end it stops and calls the sync callback */
static void advance(CHANNEL *c)
{
    double t = now();
    if (c->state != STATE_PLAYING)
        return;
    c->pos += (t - c->clock) * c->attrib[ATTRIB_RATE];
    c->clock = t;
    if (!c->live && c->pos >= c->length)
    {
        c->pos = c->length;
        c->state = STATE_STOPPED;
        if (c->sync)
            c->sync(c->handle, SYNC_END, 0, NULL);
    }
}

static unsigned le16(const unsigned char *p) { return p[0] | p[1] << 8; }
static uint32_t le32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

static int openwav(CHANNEL *c, FILE *f)
{
    unsigned char h[12], fmt[16];
    int hasfmt = 0;
    if (fread(h, 1, 12, f) != 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "WAVE", 4))
        return 0;
    while (fread(h, 1, 8, f) == 8)
    {
        uint32_t size = le32(h + 4);
        if (!memcmp(h, "fmt ", 4) && size >= 16)
        {
            if (fread(fmt, 1, 16, f) != 16)
                return 0;
            hasfmt = 1;
            size -= 16;
        }
        else if (!memcmp(h, "data", 4) && hasfmt)
        {
            unsigned tag = le16(fmt);
            uint32_t bytespersec = le32(fmt + 8);
            c->channels = le16(fmt + 2);
            c->freq = le32(fmt + 4);
            c->bits = le16(fmt + 14);
            c->isfloat = tag == 3;
            if ((tag != 1 && tag != 3) || !c->channels || !c->freq || !bytespersec)
                return 0;
            c->length = (double)size / bytespersec;
            return 1;
        }
        if (fseek(f, size + (size & 1), SEEK_CUR))
            return 0;
    }
    return 0;
}

static int openy4m(CHANNEL *c, FILE *f)
{
    char line[1024];
    int num = 0, den = 0;
    if (!fgets(line, sizeof line, f) || strncmp(line, "YUV4MPEG2 ", 10) || !strchr(line, '\n'))
        return 0;
    c->first_frame = (long)strlen(line);
    for (char *t = strtok(line + 10, " \n"); t; t = strtok(NULL, " \n"))
    {
        if (t[0] == 'W')
            c->width = atoi(t + 1);
        else if (t[0] == 'H')
            c->height = atoi(t + 1);
        else if (t[0] == 'F')
            sscanf(t + 1, "%d:%d", &num, &den);
        else if (t[0] == 'C' && strncmp(t + 1, "420", 3))
            return 0;
    }
    if (c->width <= 0 || c->height <= 0 || num <= 0 || den <= 0 || fseek(f, 0, SEEK_END))
        return 0;
    c->fps = (double)num / den;
    c->frames = (ftell(f) - c->first_frame) / (6 + framesize(c));
    c->length = c->frames / c->fps;
    return 1;
}

/* Hands the frame at the position to the custom renderer */
static void handframe(CHANNEL *c)
{
    long size = framesize(c), index = (long)(c->pos * c->fps + 1e-9);
    unsigned char *buffer;
    FILE *f;
    if (!c->vdata || c->live || !c->frames)
        return;
    if (index >= c->frames)
        index = c->frames - 1;
    buffer = malloc(size);
    f = fopen(c->path, "rb");
    if (buffer && f && !fseek(f, c->first_frame + index * (6 + size) + 6, SEEK_SET) && fread(buffer, 1, size, f) == (size_t)size)
        c->vdata(buffer, (uint32_t)size, c->vuser);
    if (f)
        fclose(f);
    free(buffer);
}

uint32_t xVideo_StreamCreateFile(const char *file, int pos, void *window, uint32_t flags)
{
    FILE *f = file ? fopen(file, "rb") : NULL;
    CHANNEL *c = f ? newchannel(window, flags) : NULL;
    int ok = 0;
    if (c)
    {
        ok = openwav(c, f);
        if (!ok)
        {
            rewind(f);
            ok = openy4m(c, f);
        }
        snprintf(c->path, sizeof c->path, "%s", file);
        c->sources[c->nsources++] = c->path;
    }
    if (f)
        fclose(f);
    if (!ok)
    {
        if (c)
            c->handle = 0;
        return 0;
    }
    if (c->width)
    {
        c->vclose = vclose;
        c->vdata = vdata;
        c->vuser = vuser;
        if (vcreate)
            vcreate((uint32_t)c->width, (uint32_t)c->height, TYPE_IYUV, vuser);
    }
    return c->handle;
}

uint32_t xVideo_CaptureCreate(int audio, int video, int aprofile, int vprofile, void *window, uint32_t flags)
{
    CHANNEL *c;
    if ((audio < 0 && video < 0) || audio >= 2 || video >= 2 || !(c = newchannel(window, flags)))
        return 0;
    c->live = 1;
    if (video >= 0)
    {
        c->width = videoformats[video][0];
        c->height = videoformats[video][1];
        c->fps = videoformats[video][2];
        c->sources[c->nsources++] = videodevices[video];
    }
    if (audio >= 0)
    {
        c->freq = audioformats[audio][0];
        c->channels = audioformats[audio][1];
        c->bits = audioformats[audio][2];
        c->sources[c->nsources++] = audiodevices[audio];
    }
    return c->handle;
}

int xVideo_CaptureGetDevices(uint32_t type, ENUMPROC proc, int flags, void *user)
{
    const char **names = type == CAPTURE_VIDEO ? videodevices : type == CAPTURE_AUDIO ? audiodevices : NULL;
    WCHAR w[260];
    if (!names)
        return 0;
    for (int i = 0; i < 2 && proc; i++)
    {
        GUID guid = { (uint32_t)i + 1, (uint16_t)type, 0, { 0 } };
        proc(wide(names[i], w, 260), guid, user);
    }
    return 2;
}

int xVideo_StreamFree(uint32_t chan)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    if (c->vclose)
        c->vclose(c->vuser);
    for (int i = 0; i < MAXFX; i++)
        if (effects[i].chan == chan)
            effects[i].handle = effects[i].chan = 0;
    c->handle = 0;
    return 1;
}

int xVideo_ChannelPlay(uint32_t chan)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    if (c->state != STATE_PLAYING)
    {
        c->state = STATE_PLAYING;
        c->clock = now();
    }
    handframe(c);
    return 1;
}

int xVideo_ChannelPause(uint32_t chan)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    advance(c);
    c->state = STATE_PAUSED;
    return 1;
}

int xVideo_ChannelStop(uint32_t chan)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    c->state = STATE_STOPPED;
    c->pos = 0;
    return 1;
}

uint32_t xVideo_ChannelGetState(uint32_t chan)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    advance(c);
    return (uint32_t)c->state;
}

static double topos(CHANNEL *c, double seconds, uint32_t mode)
{
    switch (mode)
    {
        case POS_SEC: return seconds;
        case POS_FRAME: return seconds * c->fps;
        case POS_MILISEC: return seconds * 1000;
        case POS_REFTIME: return seconds * 1e7;
    }
    return 0;
}

double xVideo_ChannelGetLength(uint32_t chan, uint32_t mode)
{
    CHANNEL *c = get(chan);
    return c ? topos(c, c->length, mode) : 0;
}

double xVideo_ChannelGetPosition(uint32_t chan, uint32_t mode)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    advance(c);
    return topos(c, c->pos, mode);
}

int xVideo_ChannelSetPosition(uint32_t chan, double pos, uint32_t mode)
{
    CHANNEL *c = get(chan);
    double unit = c ? topos(c, 1, mode) : 0;    /* 0 for an unknown mode, or frames without a frame rate */
    if (unit <= 0 || pos < 0 || pos / unit > c->length)
        return 0;
    c->pos = pos / unit;
    c->clock = now();
    return 1;
}

int xVideo_ChannelGetInfo(uint32_t chan, CHANNELINFO *info)
{
    CHANNEL *c = get(chan);
    if (!c || !info)
        return 0;
    info->AvgTimePerFrame = c->fps > 0 ? (float)(1e7 / c->fps) : 0;
    info->Height = c->height;
    info->Width = c->width;
    info->nChannels = c->channels;
    info->freq = (uint32_t)c->freq;
    info->wBits = (uint32_t)c->bits;
    info->floatingpoint = c->isfloat;
    return 1;
}

int xVideo_ChannelSetAttribute(uint32_t chan, uint32_t attrib, float value)
{
    CHANNEL *c = get(chan);
    if (!c || attrib < ATTRIB_VOL || attrib > ATTRIB_3DMODE)
        return 0;
    advance(c);
    c->attrib[attrib] = value;
    return 1;
}

int xVideo_ChannelSetWindow(uint32_t chan, int window, void *hwnd)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    c->window = hwnd;
    return 1;
}

uint32_t xVideo_ChannelAddWindow(uint32_t chan, void *hwnd, int renderer)
{
    CHANNEL *c = get(chan);
    if (!c || !hwnd || c->nwindows == MAXWINDOWS)
        return 0;
    c->windows[c->nwindows] = hwnd;
    return (uint32_t)++c->nwindows;
}

int xVideo_ChannelResizeWindow(uint32_t chan, uint32_t window, int left, int top, int right, int bottom)
{
    CHANNEL *c = get(chan);
    if (!c || window < 1 || window > (uint32_t)c->nwindows)
        return 0;
    c->rects[window - 1][0] = left;
    c->rects[window - 1][1] = top;
    c->rects[window - 1][2] = right;
    c->rects[window - 1][3] = bottom;
    return 1;
}

/* The channel's graph: its sources, the plugins of those types, a renderer for each stream */
static int graph(CHANNEL *c, uint32_t types, const char **names, int *pp)
{
    int n = 0;
    for (int i = 0; i < c->nsources; i++, n++)
        names[n] = c->sources[i], pp[n] = 0;
    for (int i = 0; i < MAXPLUGINS; i++)
        if (c->plugins[i].handle && (c->plugins[i].type & types))
            names[n] = c->plugins[i].name, pp[n++] = 1;
    if (c->width)
        names[n] = "Video Renderer", pp[n++] = 0;
    if (c->channels)
        names[n] = "Audio Renderer", pp[n++] = 0;
    return n;
}

int xVideo_ChannelGetConnectedFilters(uint32_t chan, FILTERPROC proc, void *user, uint32_t types)
{
    CHANNEL *c = get(chan);
    const char *names[MAXFILTERS];
    int pp[MAXFILTERS], n;
    WCHAR w[1024];
    if (!c)
        return 0;
    n = graph(c, types, names, pp);
    for (int i = 0; i < n && proc; i++)
        proc(NULL, wide(names[i], w, 1024), pp[i], user);
    return n;
}

/* There is no property page to show on this host: it succeeds for a filter that has one */
int xVideo_ShowFilterPropertyPage(uint32_t chan, uint32_t filter, void *parent)
{
    CHANNEL *c = get(chan);
    const char *names[MAXFILTERS];
    int pp[MAXFILTERS];
    return c && filter < (uint32_t)graph(c, ~0u, names, pp) && pp[filter];
}

int xVideo_ChannelEnumerateStreams(uint32_t chan, STREAMPROC proc, void *user, uint32_t types)
{
    CHANNEL *c = get(chan);
    char name[128];
    WCHAR w[128];
    uint32_t n = 0;
    if (!c)
        return 0;
    if (c->width)
    {
        snprintf(name, sizeof name, "Video %dx%d %g fps", c->width, c->height, c->fps);
        if (proc)
            proc(FORMAT_VIDEO, wide(name, w, 128), n, 1, user);
        n++;
    }
    if (c->channels)
    {
        snprintf(name, sizeof name, "Audio %d Hz %d ch %d bit%s", c->freq, c->channels, c->bits, c->isfloat ? " float" : "");
        if (proc)
            proc(FORMAT_AUDIO, wide(name, w, 128), n, 1, user);
        n++;
    }
    return (int)n;
}

int xVideo_ChannelSetCallbackSync(uint32_t chan, SYNCPROC proc)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    c->sync = proc;
    return 1;
}

int xVideo_ChannelRemCallbackSync(uint32_t chan)
{
    CHANNEL *c = get(chan);
    if (!c)
        return 0;
    c->sync = NULL;
    return 1;
}

int xVideo_ChannelSetAudioDevice(uint32_t chan, int device)
{
    CHANNEL *c = get(chan);
    if (!c || device < 0 || device >= (int)(sizeof audiooutputs / sizeof *audiooutputs))
        return 0;
    c->audiodevice = device;
    return 1;
}

static int colorcontrol(uint32_t control)
{
    for (int i = 0; i < 4; i++)
        if (colorcontrols[i] == control)
            return i;
    return -1;
}

int xVideo_ChannelColorRange(uint32_t chan, int window, uint32_t control, COLORSRANGE *range)
{
    int i = colorcontrol(control);
    if (!get(chan) || i < 0 || !range)
        return 0;
    range->MinValue = colorranges[i][0];
    range->MaxValue = colorranges[i][1];
    range->DefaultValue = colorranges[i][2];
    range->StepSize = colorranges[i][3];
    return 1;
}

int xVideo_ChannelSetColorValue(uint32_t chan, int window, uint32_t control, float value)
{
    CHANNEL *c = get(chan);
    int i = colorcontrol(control);
    if (!c || i < 0 || value < colorranges[i][0] || value > colorranges[i][1])
        return 0;
    c->colors[i] = value;
    return 1;
}

uint32_t xVideo_LoadPlugin(const char *file, uint32_t type)
{
    if (!file || !*file)
        return 0;
    for (int i = 0; i < MAXPLUGINS; i++)
        if (!plugins[i].handle)
        {
            plugins[i].handle = ++lastplugin;
            plugins[i].type = type;
            snprintf(plugins[i].name, sizeof plugins[i].name, "%s", file);
            return plugins[i].handle;
        }
    return 0;
}

int xVideo_RemovePlugin(uint32_t plugin)
{
    for (int i = 0; plugin && i < MAXPLUGINS; i++)
        if (plugins[i].handle == plugin)
        {
            plugins[i].handle = 0;
            return 1;
        }
    return 0;
}

int xVideo_SetCustomVRendData2(VCLOSEPROC close, VDATAPROC data, VCREATEPROC create, void *user)
{
    vclose = close;
    vdata = data;
    vcreate = create;
    vuser = user;
    return 1;
}

uint32_t xVideo_ChannelSetFX(uint32_t chan, int type)
{
    if (!get(chan) || type < 1 || type > 8)
        return 0;
    for (int i = 0; i < MAXFX; i++)
        if (!effects[i].handle)
        {
            memset(&effects[i], 0, sizeof effects[i]);
            effects[i].handle = ++lastfx;
            effects[i].chan = chan;
            effects[i].type = type;
            return effects[i].handle;
        }
    return 0;
}

static EFFECT *effect(uint32_t chan, uint32_t fx)
{
    for (int i = 0; chan && fx && i < MAXFX; i++)
        if (effects[i].handle == fx && effects[i].chan == chan)
            return &effects[i];
    return NULL;
}

int xVideo_ChannelRemoveFX(uint32_t chan, uint32_t fx)
{
    EFFECT *e = effect(chan, fx);
    if (!e)
        return 0;
    e->handle = e->chan = 0;
    return 1;
}

int xVideo_SetFXParameters(uint32_t chan, uint32_t fx, const void *params)
{
    EFFECT *e = effect(chan, fx);
    if (!e || !params)
        return 0;
    memcpy(e->params, params, fxsize[e->type]);
    return 1;
}

int xVideo_GetFXParameters(uint32_t chan, uint32_t fx, void *params)
{
    EFFECT *e = effect(chan, fx);
    if (!e || !params)
        return 0;
    memcpy(params, e->params, fxsize[e->type]);
    return 1;
}
