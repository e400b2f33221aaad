/*
 * Stand-in for DataProxy.dll, the market-data terminal's local data service that MelriRia.dll
 * (009, DataProxy_CLIWrapper) wraps. The terminal can't be had; this library answers the requests
 * from the price file beside the folder the caller names at DataProxyInitialize:
 * <folder>/Data/PriceData/Quotes.csv (IssueCode,MarketCode,Date,Time,Open,High,Low,Close,Volume).
 *
 * Requests are the strategies' query strings:
 *   service=...&type=T&title=F1,F2&where=obj=C1,C2[;time>=yyyyMMdd;time<=yyyyMMdd]&response_times=N
 *   type=dyna      the current bar of each contract: {["C1"]={["F1"]=v,...},...}; each further answer
 *                  (response_times N > 1, or -1 for a push until cancelled), a second later, moves
 *                  one bar on
 *   other types    the contracts' bars in the time range, once: {["C1"]={{["F1"]=v,...},...},...}
 *   service=msgqueue&type=put&msg=Q&param=P   queues P under Q and answers {["MSG"]="Q"}
 *   service=msgqueue&type=get&msg=Q           answers each message of Q as {["MSG"]="Q",["PARAM"]=P}
 * Fields are the file's columns by name (no title: all); the answer's changed objects are the
 * contracts, comma-separated. A contract the file lacks is an error (code 1).
 *
 * Answers come in order, each on a short-lived thread, through the notifier SetEventNotifiers sets:
 *   notify(kind, id, code, text, luaScript): kind 0 root created (id the root), 1 data (id the
 *   request, text the changed objects), 2 error (id the request, code, text the message).
 */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/time.h>

#define EXPORT __attribute__((visibility("default")))
#define PUSH_MS 1000

typedef void (*Notifier)(int kind, int id, int code, const char *text, const char *lua);

typedef struct { char *cols[9]; } Bar;
typedef struct Req {
    int seq, proxy, remaining, cursor, done;
    long long due;
    char *service, *type, *msg, *param, *title, *objs, *from, *to;
    struct Req *next;
} Req;
typedef struct Note { int kind, id, code; char *text, *lua; struct Note *next; } Note;
typedef struct Msg { char *queue, *param; struct Msg *next; } Msg;

static const char *columns[9] = { "IssueCode", "MarketCode", "Date", "Time", "Open", "High", "Low", "Close", "Volume" };
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t wake = PTHREAD_COND_INITIALIZER;
static Notifier notifier;
static Bar *bars;
static int bar_count;
static Req *reqs;
static Note *notes, *notes_tail;
static Msg *messages;
static int proxies[256];               /* proxy id -> parent id (root: -1), 0 when free */
static int next_seq = 1;
static pthread_t worker;
static int running;

static long long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return tv.tv_sec * 1000LL + tv.tv_usec / 1000;
}

/* ---- text building ---- */

typedef struct { char *data; size_t len, cap; } Buf;

static void put(Buf *b, const char *s)
{
    size_t n = strlen(s);
    if (b->len + n + 1 > b->cap) {
        b->cap = (b->len + n + 1) * 2;
        b->data = realloc(b->data, b->cap);
    }
    memcpy(b->data + b->len, s, n + 1);
    b->len += n;
}

static void put_string(Buf *b, const char *s)
{
    put(b, "\"");
    for (; *s; s++) {
        char c[3] = { *s, 0, 0 };
        if (*s == '"' || *s == '\\') { c[0] = '\\'; c[1] = *s; }
        put(b, c);
    }
    put(b, "\"");
}

static int in_list(const char *list, const char *item)
{
    if (!list || !*list) return 1;
    size_t n = strlen(item);
    for (const char *p = list; *p; ) {
        const char *end = strchr(p, ',');
        size_t len = end ? (size_t)(end - p) : strlen(p);
        if (len == n && !strncasecmp(p, item, n)) return 1;
        p += len + (end ? 1 : 0);
    }
    return 0;
}

/* One bar as a Lua table of the requested fields; numbers stay numbers. */
static void put_bar(Buf *b, Bar *bar, const char *title)
{
    int first = 1;
    put(b, "{");
    for (int c = 0; c < 9; c++) {
        if (!in_list(title, columns[c])) continue;
        put(b, first ? "[\"" : ",[\"");
        put(b, columns[c]);
        put(b, "\"]=");
        if (c >= 4) put(b, bar->cols[c]); else put_string(b, bar->cols[c]);
        first = 0;
    }
    put(b, "}");
}

/* ---- the price file ---- */

static void load_prices(const char *folder)
{
    char path[4200], line[1024];
    snprintf(path, sizeof path, "%s/Data/PriceData/Quotes.csv", folder);
    FILE *f = fopen(path, "r");
    int header = 1;
    while (f && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (!line[0] || line[0] == '#') continue;
        if (header) { header = 0; continue; }
        Bar bar = { { 0 } };
        char *save = NULL, *tok = strtok_r(line, ",", &save);
        for (int c = 0; c < 9 && tok; c++, tok = strtok_r(NULL, ",", &save)) bar.cols[c] = strdup(tok);
        if (!bar.cols[8]) continue;
        bars = realloc(bars, sizeof(Bar) * (bar_count + 1));
        bars[bar_count++] = bar;
    }
    if (f) fclose(f);
}

/* The n-th bar of a contract (wrapping round), or NULL when it has none. */
static Bar *nth_bar(const char *code, int n)
{
    int count = 0;
    for (int i = 0; i < bar_count; i++) if (!strcasecmp(bars[i].cols[0], code)) count++;
    if (!count) return NULL;
    n %= count;
    for (int i = 0; i < bar_count; i++)
        if (!strcasecmp(bars[i].cols[0], code) && n-- == 0) return &bars[i];
    return NULL;
}

/* ---- answers ---- */

static void notify(int kind, int id, int code, const char *text, const char *lua)
{
    Note *n = calloc(1, sizeof *n);
    n->kind = kind; n->id = id; n->code = code;
    n->text = strdup(text ? text : "");
    n->lua = strdup(lua ? lua : "");
    if (notes_tail) notes_tail->next = n; else notes = n;
    notes_tail = n;
    pthread_cond_signal(&wake);
}

/* The answer of a market-data request (lock held); 0 when a contract has no prices. */
static int answer_data(Req *r)
{
    Buf lua = { 0 }, changed = { 0 };
    char objs[4096];
    snprintf(objs, sizeof objs, "%s", r->objs ? r->objs : "");
    put(&lua, "{");
    put(&changed, "");
    int dyna = r->type && !strcasecmp(r->type, "dyna"), first = 1;
    char *save = NULL;
    for (char *code = strtok_r(objs, ",", &save); code; code = strtok_r(NULL, ",", &save)) {
        if (!nth_bar(code, 0)) {
            char error[256];
            snprintf(error, sizeof error, "no prices for %s", code);
            notify(2, r->seq, 1, error, "");
            free(lua.data); free(changed.data);
            return 0;
        }
        put(&lua, first ? "[" : ",[");
        put_string(&lua, code);
        put(&lua, "]=");
        if (!first) put(&changed, ",");
        put(&changed, code);
        first = 0;
        if (dyna) { put_bar(&lua, nth_bar(code, r->cursor), r->title); continue; }
        int any = 0;
        put(&lua, "{");
        for (int i = 0; i < bar_count; i++) {
            Bar *b = &bars[i];
            if (strcasecmp(b->cols[0], code) || (r->from && strcmp(b->cols[2], r->from) < 0) || (r->to && strcmp(b->cols[2], r->to) > 0)) continue;
            if (any++) put(&lua, ",");
            put_bar(&lua, b, r->title);
        }
        put(&lua, "}");
    }
    put(&lua, "}");
    notify(1, r->seq, 0, changed.data, lua.data);
    free(lua.data); free(changed.data);
    r->cursor++;
    return 1;
}

/* The message queue: put queues the parameter; get hands on what is queued (lock held). */
static void answer_queue(Req *r)
{
    Buf lua = { 0 };
    const char *queue = r->msg ? r->msg : "";
    if (r->type && !strcasecmp(r->type, "put")) {
        Msg *m = calloc(1, sizeof *m), **end = &messages;
        m->queue = strdup(queue);
        m->param = strdup(r->param ? r->param : "");
        while (*end) end = &(*end)->next;
        *end = m;
        put(&lua, "{[\"MSG\"]=");
        put_string(&lua, queue);
        put(&lua, "}");
        notify(1, r->seq, 0, queue, lua.data);
        free(lua.data);
        r->remaining = r->remaining > 0 ? r->remaining - 1 : r->remaining;
        return;
    }
    for (Msg **p = &messages; *p && r->remaining != 0; ) {
        Msg *m = *p;
        if (strcmp(m->queue, queue)) { p = &m->next; continue; }
        /* the parameter stays as put (URL-encoded), so the reader splits it out unquoted */
        lua.len = 0;
        put(&lua, "{[\"MSG\"]=");
        put_string(&lua, queue);
        put(&lua, ",[\"PARAM\"]=");
        put(&lua, m->param);
        put(&lua, "}");
        notify(1, r->seq, 0, queue, lua.data);
        *p = m->next;
        free(m->queue); free(m->param); free(m);
        if (r->remaining > 0) r->remaining--;
    }
    free(lua.data);
}

static void free_req(Req *r)
{
    free(r->service); free(r->type); free(r->msg); free(r->param); free(r->title);
    free(r->objs); free(r->from); free(r->to); free(r);
}

static void *deliver(void *arg)
{
    Note *n = arg;
    Notifier cb = notifier;
    if (cb) cb(n->kind, n->id, n->code, n->text, n->lua);
    return NULL;
}

static void *work(void *arg)
{
    pthread_mutex_lock(&lock);
    while (running) {
        long long now = now_ms(), next = now + PUSH_MS;
        for (Req *r = reqs; r; r = r->next) {
            if (r->done || r->due > now) { if (!r->done && r->due < next) next = r->due; continue; }
            if (r->service && !strcasecmp(r->service, "msgqueue")) {
                answer_queue(r);
                r->due = now + 100;
            } else {
                if (!answer_data(r) || strcasecmp(r->type ? r->type : "", "dyna")) r->remaining = 0;
                else if (r->remaining > 0) r->remaining--;
                r->due = now + PUSH_MS;
            }
            if (r->remaining == 0) r->done = 1;
            else if (r->due < next) next = r->due;
        }
        for (Req **p = &reqs; *p; )
            if ((*p)->done) { Req *d = *p; *p = d->next; free_req(d); } else p = &(*p)->next;
        while (notes) {
            Note *n = notes;
            notes = n->next;
            if (!notes) notes_tail = NULL;
            pthread_t t;
            pthread_mutex_unlock(&lock);
            /* each answer on a thread of its own that ends after it, so no thread the managed
             * side has taken in outlives its call and holds the program open at its end */
            if (pthread_create(&t, NULL, deliver, n) == 0) pthread_join(t, NULL);
            pthread_mutex_lock(&lock);
            free(n->text); free(n->lua); free(n);
        }
        struct timespec until = { next / 1000, (next % 1000) * 1000000 };
        if (running && !notes) pthread_cond_timedwait(&wake, &lock, &until);
    }
    pthread_mutex_unlock(&lock);
    return NULL;
}

static char *value_of(const char *request, const char *key)
{
    size_t n = strlen(key);
    for (const char *p = request; p && *p; ) {
        const char *end = strchr(p, '&');
        size_t len = end ? (size_t)(end - p) : strlen(p);
        if (len > n && !strncasecmp(p, key, n) && p[n] == '=') return strndup(p + n + 1, len - n - 1);
        p = end ? end + 1 : NULL;
    }
    return NULL;
}

/* where=obj=A,B;time>=X;time<=Y */
static void read_where(Req *r, char *where)
{
    char *save = NULL;
    for (char *part = strtok_r(where, ";", &save); part; part = strtok_r(NULL, ";", &save)) {
        if (!strncasecmp(part, "obj=", 4)) r->objs = strdup(part + 4);
        else if (!strncasecmp(part, "time>=", 6)) r->from = strdup(part + 6);
        else if (!strncasecmp(part, "time<=", 6)) r->to = strdup(part + 6);
    }
}

static int proxy_live(int proxy) { return proxy > 0 && proxy < 256 && proxies[proxy]; }

/* ================= exports ================= */

EXPORT void DataProxyInitialize(const char *fileName)
{
    char folder[4096];
    snprintf(folder, sizeof folder, "%s", fileName ? fileName : ".");
    for (char *p = folder; *p; p++) if (*p == '\\') *p = '/';
    char *slash = strrchr(folder, '/');
    if (slash) *slash = 0; else snprintf(folder, sizeof folder, ".");
    pthread_mutex_lock(&lock);
    if (!running) {
        load_prices(folder);
        running = 1;
        pthread_create(&worker, NULL, work, NULL);
    }
    pthread_mutex_unlock(&lock);
}

EXPORT void SetEventNotifiers(Notifier callback)
{
    pthread_mutex_lock(&lock);
    notifier = callback;
    pthread_mutex_unlock(&lock);
}

EXPORT void DataProxyUninitialize(void)
{
    pthread_mutex_lock(&lock);
    int was = running;
    running = 0;
    pthread_cond_signal(&wake);
    pthread_mutex_unlock(&lock);
    if (was) pthread_join(worker, NULL);
    pthread_mutex_lock(&lock);
    while (reqs) { Req *r = reqs; reqs = r->next; free_req(r); }
    for (int i = 0; i < bar_count; i++) for (int c = 0; c < 9; c++) free(bars[i].cols[c]);
    free(bars);
    bars = NULL;
    bar_count = 0;
    memset(proxies, 0, sizeof proxies);
    pthread_mutex_unlock(&lock);
}

static int create_proxy(int parent)
{
    int id = -1;
    pthread_mutex_lock(&lock);
    for (int i = 1; i < 256 && id < 0 && running && (parent < 0 || proxy_live(parent)); i++)
        if (!proxies[i]) { proxies[i] = parent; id = i; }
    if (id > 0 && parent < 0) notify(0, id, 0, "", "");
    pthread_mutex_unlock(&lock);
    return id;
}

EXPORT int proxyCreateRoot(void) { return create_proxy(-1); }
EXPORT int proxyCreateSub(int root) { return create_proxy(root); }

static int cancel_where(int seq, int proxy)
{
    int found = 0;
    pthread_mutex_lock(&lock);
    for (Req *r = reqs; r; r = r->next)
        if (!r->done && (r->seq == seq || r->proxy == proxy || (proxy > 0 && proxy_live(r->proxy) && proxies[r->proxy] == proxy))) {
            r->done = 1;
            found = 1;
        }
    pthread_mutex_unlock(&lock);
    return found ? 0 : -1;
}

EXPORT int cancelReq(int seq) { return seq > 0 ? cancel_where(seq, 0) : -1; }
EXPORT int proxyCancelAllReq(int proxy) { return proxy_live(proxy) ? (cancel_where(0, proxy), 0) : -1; }

EXPORT int proxyDestroy(int proxy)
{
    if (!proxy_live(proxy)) return -1;
    cancel_where(0, proxy);
    pthread_mutex_lock(&lock);
    for (int i = 1; i < 256; i++) if (proxies[i] == proxy) proxies[i] = 0;
    proxies[proxy] = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

/* Returns the request's sequence number, or -1 (no such proxy, or no contract asked for). */
EXPORT int asyncReqData(int proxy, const char *request, void *completionPort)
{
    Req *r = calloc(1, sizeof *r);
    char *where = value_of(request, "where"), *times = value_of(request, "response_times");
    r->service = value_of(request, "service");
    r->type = value_of(request, "type");
    r->msg = value_of(request, "msg");
    r->param = value_of(request, "param");
    r->title = value_of(request, "title");
    if (where) read_where(r, where);
    r->remaining = times ? atoi(times) : 1;
    if (r->remaining == 0) r->remaining = 1;
    free(where);
    free(times);
    int queue = r->service && !strcasecmp(r->service, "msgqueue");
    pthread_mutex_lock(&lock);
    if (!proxy_live(proxy) || !running || (!queue && !r->objs)) {
        pthread_mutex_unlock(&lock);
        free_req(r);
        return -1;
    }
    int seq = r->seq = next_seq++;
    r->proxy = proxy;
    r->next = reqs;
    reqs = r;
    pthread_cond_signal(&wake);
    pthread_mutex_unlock(&lock);
    return seq;
}

/* No request joins a group here (the wrapper's GroupAsyncReqData sends nothing). */
EXPORT int groupReqEnd(int group) { return -1; }
EXPORT int groupDestroy(int group) { return -1; }
