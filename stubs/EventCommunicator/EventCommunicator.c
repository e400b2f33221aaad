/*
 * Stand-in for EventCommunicatorDLL.dll, the event middleware of the trading servers, exporting
 * the functions LuaFrameWork's MethodFormCppDll_OPENMAMA imports with the signatures it declares.
 * The servers behind it (SCS, SS, LoginSS, DBLib) are a plain stand-in too: EventServer.exe
 * (stubs/EventCommunicator/Server), a separate local process on 127.0.0.1 shared by every program.
 * Each session is one TCP connection to it; the messages are tab-separated lines (see
 * Server/Protocol.cs). Callback conventions: EventCommunicator.h.
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <netdb.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>
#include "EventCommunicator.h"

#define EXPORT __attribute__((visibility("default")))
#define MAX_EVENTS 8192
#define MAX_RESULTS 256
#define NAME 96

enum { GUI, SSL, MON, SS };
static const char *kind_names[] = { "GUI", "SSL", "MON", "SS" };

typedef struct { char name[NAME]; int type, size; int ivalue; double dvalue; char *svalue; int len; } Field;
typedef struct { char id[NAME], strategy[NAME], version[NAME]; Field *fields; int count; int received; } Event;
typedef struct { char strategy[NAME], version[NAME], id[NAME]; int data_type; Field *fields; int count; } EventType;
typedef struct Conn { int fd, kind; struct Session *session; } Conn;
typedef struct Session { Conn *conn; int kind, status; char p[NAME], s[NAME], v[NAME]; } Session;
typedef struct { char table[NAME]; int cols, rows; char **names; int *types; char **values; } Result;
typedef struct { int id, done, async, modify; char message_id[NAME]; char *reply; } Pending;
typedef struct { char ip[64]; int port, ssl_port; } Host;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t replied = PTHREAD_COND_INITIALIZER;
static Event *events[MAX_EVENTS];
static int sent_from[MAX_EVENTS];          /* request ID -> event handle an SCS reply goes into */
static EventType *types;
static int type_count;
static Result *results[MAX_RESULTS];
static int next_result;
static Pending pending[64];
static int next_query = 1, next_request = 2000000;
static Session sessions[3];                /* GUI, SSL, MON */
static Session *ss_sessions[512];
static int ss_count;
static Host hosts[16];
static int host_count, host_index;
static volatile int gui_up;                /* the GUI session is up and reported */

static FPConnectCallback connect_cb, ssl_cb, monitor_cb;
static FPRequestCallback request_cb;
static FPEventCallback ss_event_cb, scs_event_cb;
static FPControlSSCallback control_ss_cb;
static FPSSStatusCallback ss_status_cb;
static FPStatusCallback lm_cb, quote_cb, calp_cb;
static FPTimeCallback time_cb;
static FPQueryDataCallback query_cb;
static FPModifyDataCallback modify_cb;

/* ---- message lines: tab-separated, with \\ \t \n \r escaped ---- */

typedef struct { char *data; size_t len, cap; } Buf;

static void put_raw(Buf *b, const char *s, size_t n)
{
    if (b->len + n + 2 > b->cap) {
        b->cap = (b->len + n + 2) * 2;
        b->data = realloc(b->data, b->cap);
    }
    memcpy(b->data + b->len, s, n);
    b->len += n;
    b->data[b->len] = 0;
}

static void put_n(Buf *b, const char *s, size_t n)
{
    put_raw(b, "\t", b->len ? 1 : 0);
    for (size_t i = 0; i < n; i++) {
        char c = s[i];
        const char *e = c == '\\' ? "\\\\" : c == '\t' ? "\\t" : c == '\n' ? "\\n" : c == '\r' ? "\\r" : NULL;
        if (e) put_raw(b, e, 2); else put_raw(b, &c, 1);
    }
}
static void put(Buf *b, const char *s) { put_n(b, s ? s : "", s ? strlen(s) : 0); }
static void put_int(Buf *b, long long n) { char t[32]; snprintf(t, sizeof t, "%lld", n); put(b, t); }

/* Splits a line in place into unescaped parts; returns their count. */
static int split(char *line, char **parts, int max)
{
    int n = 0;
    char *out = line;
    parts[n++] = out;
    for (char *p = line; *p && n < max; p++) {
        if (*p == '\t') { *out++ = 0; parts[n++] = out; continue; }
        if (*p == '\\' && p[1]) {
            p++;
            *out++ = *p == 't' ? '\t' : *p == 'n' ? '\n' : *p == 'r' ? '\r' : *p;
        } else *out++ = *p;
    }
    *out = 0;
    return n;
}

static int send_line(Conn *c, Buf *b)
{
    put_raw(b, "\n", 1);
    size_t done = 0;
    while (c && done < b->len) {
        ssize_t n = send(c->fd, b->data + done, b->len - done, MSG_NOSIGNAL);
        if (n <= 0) break;
        done += n;
    }
    free(b->data);
    return c && done == b->len ? 1 : -1;
}

/* ---- sessions ---- */

static Conn *live_conn(Session *s)
{
    Conn *c = s ? s->conn : NULL;
    if (!c || c->fd < 0) c = sessions[GUI].conn;
    if (!c || c->fd < 0) c = sessions[SSL].conn;
    return c && c->fd >= 0 ? c : NULL;
}

static Session *ss_session(const char *p, const char *s, const char *v, int create)
{
    for (int i = 0; i < ss_count; i++)
        if (!strcmp(ss_sessions[i]->p, p) && !strcmp(ss_sessions[i]->s, s) && !strcmp(ss_sessions[i]->v, v))
            return ss_sessions[i];
    if (!create || ss_count == 512) return NULL;
    Session *n = calloc(1, sizeof *n);
    n->kind = SS;
    snprintf(n->p, NAME, "%s", p);
    snprintf(n->s, NAME, "%s", s);
    snprintf(n->v, NAME, "%s", v);
    return ss_sessions[ss_count++] = n;
}

/* ---- events ---- */

static Field *field(Event *e, const char *name, int type, int create)
{
    for (int i = 0; i < e->count; i++) if (!strcasecmp(e->fields[i].name, name)) return &e->fields[i];
    if (!create) return NULL;
    e->fields = realloc(e->fields, sizeof(Field) * (e->count + 1));
    Field *f = memset(&e->fields[e->count++], 0, sizeof(Field));
    snprintf(f->name, NAME, "%s", name);
    f->type = type;
    return f;
}

static void set_char(Field *f, const char *value, int len)
{
    free(f->svalue);
    f->svalue = malloc(len + 1);
    memcpy(f->svalue, value, len);
    f->svalue[len] = 0;
    f->len = len;
}

static int new_event(const char *id, const char *strategy, const char *version)
{
    Event *e = calloc(1, sizeof *e);
    snprintf(e->id, NAME, "%s", id ? id : "");
    snprintf(e->strategy, NAME, "%s", strategy ? strategy : "");
    snprintf(e->version, NAME, "%s", version ? version : "");
    for (int i = 0; i < type_count; i++) {
        EventType *t = &types[i];
        if (strcmp(t->id, e->id) || (strcmp(t->strategy, e->strategy) && strcmp(t->strategy, "*"))) continue;
        for (int j = 0; j < t->count; j++) *field(e, t->fields[j].name, t->fields[j].type, 1) = t->fields[j];
        break;
    }
    for (int h = 1; h < MAX_EVENTS; h++)
        if (!events[h]) { events[h] = e; return h; }
    /* full: drop the oldest event that arrived from the servers */
    for (int h = 1; h < MAX_EVENTS; h++)
        if (events[h]->received) {
            free(events[h]->fields);
            free(events[h]);
            events[h] = e;
            return h;
        }
    free(e);
    return -1;
}

static Event *event_at(int h) { return h > 0 && h < MAX_EVENTS ? events[h] : NULL; }

static void free_event(int h)
{
    Event *e = event_at(h);
    if (!e) return;
    for (int i = 0; i < e->count; i++) free(e->fields[i].svalue);
    free(e->fields);
    free(e);
    events[h] = NULL;
}

/* Fields travel as name, type, value triples. */
static void put_fields(Buf *b, Event *e)
{
    put_int(b, e->count);
    for (int i = 0; i < e->count; i++) {
        Field *f = &e->fields[i];
        char num[64];
        put(b, f->name);
        put_int(b, f->type);
        if (f->type == 0) snprintf(num, sizeof num, "%d", f->ivalue);
        else if (f->type == 1) snprintf(num, sizeof num, "%.17g", f->dvalue);
        if (f->type <= 1) put(b, num); else put_n(b, f->svalue ? f->svalue : "", f->len);
    }
}

static void read_fields(Event *e, char **parts, int n)
{
    int count = n > 0 ? atoi(parts[0]) : 0;
    for (int i = 0; i < count && 3 + 3 * i < n; i++) {
        char *name = parts[1 + 3 * i], *value = parts[3 + 3 * i];
        int type = atoi(parts[2 + 3 * i]);
        Field *f = field(e, name, type, 1);
        if (type == 0) f->ivalue = atoi(value);
        else if (type == 1) f->dvalue = atof(value);
        else set_char(f, value, (int)strlen(value));
        if (f->type <= 1 || type <= 1) f->type = type;     /* char and varchar keep their kind */
    }
}

/* ---- requests that wait for their answer ---- */

static Pending *begin_query(int async, int modify, const char *message_id)
{
    for (int i = 0; i < 64; i++)
        if (!pending[i].id) {
            Pending *p = &pending[i];
            memset(p, 0, sizeof *p);
            p->id = next_query++;
            p->async = async;
            p->modify = modify;
            snprintf(p->message_id, NAME, "%s", message_id ? message_id : "");
            return p;
        }
    return NULL;
}

/* Waits (lock held) up to seconds for the reply; returns it, to be freed by the caller. */
static char *wait_reply(Pending *p, int seconds)
{
    struct timespec until;
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += seconds;
    while (!p->done && pthread_cond_timedwait(&replied, &lock, &until) == 0) { }
    char *reply = p->reply;
    p->id = 0;
    return reply;
}

static Result *parse_result(char **parts, int n, const char *table, int *handle)
{
    /* RESULT qid ok error cols (name type)* rows values* */
    Result *r = calloc(1, sizeof *r);
    snprintf(r->table, NAME, "%s", table && *table ? table : "Table");
    r->cols = n > 4 ? atoi(parts[4]) : 0;
    r->names = calloc(r->cols + 1, sizeof(char *));
    r->types = calloc(r->cols + 1, sizeof(int));
    int at = 5;
    for (int i = 0; i < r->cols && at + 1 < n; i++, at += 2) {
        r->names[i] = strdup(parts[at]);
        r->types[i] = atoi(parts[at + 1]);
    }
    r->rows = at < n ? atoi(parts[at++]) : 0;
    r->values = calloc((size_t)r->rows * r->cols + 1, sizeof(char *));
    for (int i = 0; i < r->rows * r->cols && at < n; i++) r->values[i] = strdup(parts[at++]);
    int slot = next_result++ % MAX_RESULTS;
    Result *old = results[slot];
    if (old) {
        for (int i = 0; i < old->cols; i++) free(old->names[i]);
        for (int i = 0; i < old->rows * old->cols; i++) free(old->values[i]);
        free(old->names); free(old->types); free(old->values); free(old);
    }
    results[slot] = r;
    *handle = slot + 1;
    return r;
}

static Result *result_at(int h) { return h > 0 && h <= MAX_RESULTS ? results[h - 1] : NULL; }

static int column(Result *r, const char *name)
{
    for (int i = 0; r && i < r->cols; i++) if (!strcasecmp(r->names[i], name)) return i;
    return -1;
}

static const char *cell(int h, int row, const char *name)
{
    Result *r = result_at(h);
    int c = column(r, name);
    return c >= 0 && row >= 0 && row < r->rows ? r->values[row * r->cols + c] : NULL;
}

/* ---- what the servers send ---- */

static void on_line(Conn *c, char *line)
{
    char *parts[4096];
    int n = split(line, parts, 4096);
    Session *session = c->session;
    if (!strcmp(parts[0], "EVENT") && n >= 8) {
        /* EVENT requestID eventID strategy version source-p source-s source-v fields... */
        int request = atoi(parts[1]), h;
        Event *e;
        pthread_mutex_lock(&lock);
        if (parts[5][0]) session = ss_session(parts[5], parts[6], parts[7], 1);
        h = session->kind != SS && request > 0 && request < MAX_EVENTS ? sent_from[request] : 0;
        if (!event_at(h)) {
            h = new_event(parts[2], parts[3], parts[4]);
            if (h > 0) events[h]->received = 1;
        }
        e = event_at(h);
        if (e) snprintf(e->id, NAME, "%s", parts[2]);   /* a reply keeps its own event ID */
        if (e) read_fields(e, parts + 8, n - 8);
        pthread_mutex_unlock(&lock);
        if (h <= 0) return;
        if (session->kind == SS) { if (ss_event_cb) ss_event_cb(request, h, session); }
        else if (request && scs_event_cb) scs_event_cb(request, h, session);
        else if (request_cb) request_cb(h, session);
    } else if (!strcmp(parts[0], "SSSTATUS") && n >= 5) {
        pthread_mutex_lock(&lock);
        Session *s = ss_session(parts[1], parts[2], parts[3], 1);
        s->status = atoi(parts[4]);
        pthread_mutex_unlock(&lock);
        if (ss_status_cb) ss_status_cb(s->p, s->s, s->v, s->status, s);
    } else if (!strcmp(parts[0], "CONTROLSS") && n >= 6) {
        if (control_ss_cb) control_ss_cb(atoi(parts[1]), parts[2], parts[3], parts[4], atoi(parts[5]));
    } else if (!strcmp(parts[0], "TIME") && n >= 2) {
        if (time_cb) time_cb(parts[1]);
    } else if ((!strcmp(parts[0], "RESULT") || !strcmp(parts[0], "TYPE")) && n >= 2) {
        pthread_mutex_lock(&lock);
        for (int i = 0; i < 64; i++) {
            Pending *p = &pending[i];
            if (p->id != atoi(parts[1])) continue;
            if (!p->async) {
                /* hand the raw line back: rebuild it from its parts */
                Buf b = { 0 };
                for (int j = 0; j < n; j++) put(&b, parts[j]);
                p->reply = b.data;
                p->done = 1;
                pthread_cond_broadcast(&replied);
                break;
            }
            int handle = 0, ok = n > 2 && atoi(parts[2]) == 1;
            char message_id[NAME];
            snprintf(message_id, NAME, "%s", p->message_id);
            int modify = p->modify;
            Result *r = ok && !modify ? parse_result(parts, n, "", &handle) : NULL;
            p->id = 0;
            pthread_mutex_unlock(&lock);
            if (modify && modify_cb) modify_cb(message_id, ok ? 1 : -1);
            if (!modify && query_cb) query_cb(message_id, ok ? handle : -1, r ? r->rows : 0);
            return;
        }
        pthread_mutex_unlock(&lock);
    }
}

static void report_session(int kind, int up)
{
    Session *s = &sessions[kind];
    if (kind == GUI && !up) gui_up = 0;
    FPConnectCallback cb = kind == GUI ? connect_cb : kind == SSL ? ssl_cb : monitor_cb;
    if (cb) cb(up, up ? s : NULL);
    if (kind == GUI) {
        if (monitor_cb) monitor_cb(up, up ? &sessions[MON] : NULL);
        if (calp_cb) calp_cb(up);
        if (lm_cb) lm_cb(up);
        if (quote_cb) quote_cb(up);
        gui_up = up;
    }
}

/* The managed callbacks run on one dispatcher thread, in arrival order; answers to requests
 * that wait (RESULT, TYPE) are taken by the readers at once, so a callback may wait for one.
 * The thread ends when the queue is empty (Mono waits at exit for a thread that has entered
 * managed code), and the next line starts another. */
typedef struct Item { Conn *conn; char *line; struct Item *next; } Item;
static Item *queue_head, *queue_tail;
static pthread_mutex_t queue_lock = PTHREAD_MUTEX_INITIALIZER;
static int dispatching;

static void *dispatcher(void *arg)
{
    for (;;) {
        pthread_mutex_lock(&queue_lock);
        if (!queue_head) {
            dispatching = 0;
            pthread_mutex_unlock(&queue_lock);
            return NULL;
        }
        Item *item = queue_head;
        queue_head = item->next;
        if (!queue_head) queue_tail = NULL;
        pthread_mutex_unlock(&queue_lock);
        if (item->line) on_line(item->conn, item->line);
        else {
            /* A line closed before its session connected again (reported at once) is no news. */
            pthread_mutex_lock(&lock);
            int replaced = sessions[item->conn->kind].conn != NULL;
            pthread_mutex_unlock(&lock);
            if (!replaced) report_session(item->conn->kind, 0);
        }
        free(item->line);
        free(item);
    }
}

static void enqueue(Conn *c, const char *line)
{
    Item *item = calloc(1, sizeof *item);
    item->conn = c;
    item->line = line ? strdup(line) : NULL;
    pthread_mutex_lock(&queue_lock);
    if (queue_tail) queue_tail->next = item; else queue_head = item;
    queue_tail = item;
    if (!dispatching) {
        pthread_t thread;
        dispatching = 1;
        pthread_create(&thread, NULL, dispatcher, NULL);
        pthread_detach(thread);
    }
    pthread_mutex_unlock(&queue_lock);
}

static void *reader(void *arg)
{
    Conn *c = arg;
    char *line = NULL;
    size_t cap = 0;
    FILE *in = fdopen(dup(c->fd), "r");
    while (in && getline(&line, &cap, in) > 0) {
        line[strcspn(line, "\n")] = 0;
        if (!strncmp(line, "RESULT\t", 7) || !strncmp(line, "TYPE\t", 5)) on_line(c, line);
        else enqueue(c, line);
    }
    if (in) fclose(in);
    free(line);
    pthread_mutex_lock(&lock);
    int current = sessions[c->kind].conn == c;
    if (current) sessions[c->kind].conn = NULL;
    close(c->fd);
    c->fd = -1;
    pthread_mutex_unlock(&lock);
    if (current) enqueue(c, NULL);
    return NULL;
}

typedef struct { int kind, port; char ip[64]; } ConnectJob;

static void *connect_session(void *arg)
{
    ConnectJob *job = arg;
    /* The SSL (log-in) session goes through the CALP server: it comes up after the GUI session. */
    for (int i = 0; job->kind == SSL && !gui_up && i < 100; i++) usleep(50000);
    struct addrinfo hints = { 0 }, *ai = NULL;
    char port[16];
    int fd = -1;
    hints.ai_socktype = SOCK_STREAM;
    snprintf(port, sizeof port, "%d", job->port);
    if (getaddrinfo(job->ip, port, &hints, &ai) == 0) {
        fd = socket(ai->ai_family, SOCK_STREAM, 0);
        if (fd >= 0 && connect(fd, ai->ai_addr, ai->ai_addrlen) != 0) { close(fd); fd = -1; }
        freeaddrinfo(ai);
    }
    if (fd < 0) { report_session(job->kind, 0); free(job); return NULL; }
    Conn *c = calloc(1, sizeof *c);
    c->fd = fd;
    c->kind = job->kind;
    c->session = &sessions[job->kind];
    pthread_mutex_lock(&lock);
    sessions[job->kind].kind = job->kind;
    sessions[job->kind].conn = c;
    if (job->kind == GUI) sessions[MON].kind = MON, sessions[MON].conn = c;
    pthread_mutex_unlock(&lock);
    Buf b = { 0 };
    put(&b, "HELLO");
    put(&b, kind_names[job->kind]);
    send_line(c, &b);
    pthread_t t;
    pthread_create(&t, NULL, reader, c);
    pthread_detach(t);
    report_session(job->kind, 1);
    free(job);
    return NULL;
}

/* control 1 connects (asynchronously; the callbacks tell the outcome), 0 disconnects. */
static void control_session(int kind, int control, const char *ip, int port)
{
    pthread_mutex_lock(&lock);
    Conn *c = sessions[kind].conn;
    pthread_mutex_unlock(&lock);
    if (c && c->fd >= 0) shutdown(c->fd, SHUT_RDWR);
    if (control != 1) return;
    ConnectJob *job = calloc(1, sizeof *job);
    job->kind = kind;
    Host *h = host_count ? &hosts[host_index < host_count && host_index >= 0 ? host_index : 0] : NULL;
    snprintf(job->ip, sizeof job->ip, "%s", ip && *ip ? ip : h ? h->ip : "127.0.0.1");
    job->port = port > 0 ? port : !h ? 0 : kind == SSL ? h->ssl_port : h->port;
    pthread_t t;
    pthread_create(&t, NULL, connect_session, job);
    pthread_detach(t);
}

/* Asks the servers for an event type's fields (lock not held). */
static int load_type(Session *s, const char *strategy, const char *version, const char *id)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < type_count; i++)
        if (!strcmp(types[i].id, id) && !strcmp(types[i].strategy, strategy) && !strcmp(types[i].version, version)) {
            pthread_mutex_unlock(&lock);
            return types[i].data_type;
        }
    Conn *c = live_conn(s);
    Pending *p = c ? begin_query(0, 0, NULL) : NULL;
    if (!p) { pthread_mutex_unlock(&lock); return -1; }
    Buf b = { 0 };
    put(&b, "TYPE"); put_int(&b, p->id); put(&b, strategy); put(&b, version); put(&b, id);
    send_line(c, &b);
    char *reply = wait_reply(p, 10), *parts[4096];
    int n = reply ? split(reply, parts, 4096) : 0, data_type = -1;
    if (n >= 5 && atoi(parts[2]) == 1) {
        /* TYPE qid 1 dataType count (name type size)* */
        types = realloc(types, sizeof(EventType) * (type_count + 1));
        EventType *t = memset(&types[type_count++], 0, sizeof(EventType));
        snprintf(t->strategy, NAME, "%s", strategy);
        snprintf(t->version, NAME, "%s", version);
        snprintf(t->id, NAME, "%s", id);
        t->data_type = data_type = atoi(parts[3]);
        t->count = atoi(parts[4]);
        t->fields = calloc(t->count + 1, sizeof(Field));
        for (int i = 0; i < t->count && 7 + 3 * i < n; i++) {
            snprintf(t->fields[i].name, NAME, "%s", parts[5 + 3 * i]);
            t->fields[i].type = atoi(parts[6 + 3 * i]);
            t->fields[i].size = atoi(parts[7 + 3 * i]);
        }
    }
    free(reply);
    pthread_mutex_unlock(&lock);
    return data_type;
}

/* Byte[] arguments come without a length: the managed array keeps it in the word before its
 * data. Where the managed side passes a String instead, that word is the allocator's size of the
 * copy, which holds the copy's terminating zero. */
static size_t managed_length(const void *bytes)
{
    size_t n = bytes ? *(const uintptr_t *)((const char *)bytes - sizeof(uintptr_t)) : 0;
    return n > (64u << 20) ? 0 : n;
}

static char *managed_bytes(const unsigned char *bytes)
{
    return strndup(bytes ? (const char *)bytes : "", managed_length(bytes));
}

/* ================= exports ================= */

EXPORT int initialize(void *handle, const char *config, const char *event_file, const char *db_path,
                      FPConnectCallback connect, FPRequestCallback request, FPControlSSCallback control)
{
    connect_cb = connect;
    request_cb = request;
    control_ss_cb = control;
    return 1;
}
EXPORT void setStatusCallback(FPStatusCallback lm, FPStatusCallback quote, FPStatusCallback calp, FPTimeCallback time)
{
    lm_cb = lm; quote_cb = quote; calp_cb = calp; time_cb = time;
}
EXPORT int setSSCallbacks(FPSSStatusCallback status, FPEventCallback ss_event, FPEventCallback scs_event)
{
    ss_status_cb = status; ss_event_cb = ss_event; scs_event_cb = scs_event;
    return 1;
}
EXPORT void setSSLSessionCallback(FPConnectCallback cb) { ssl_cb = cb; }
EXPORT void setMonitorSessionCallback(FPConnectCallback cb) { monitor_cb = cb; }
EXPORT int initializeDBLibReplay(FPModifyDataCallback modify, FPQueryDataCallback query)
{
    modify_cb = modify;
    query_cb = query;
    return 1;
}
EXPORT void setSSLCertificateFilePath(const char *ca, const char *server, const char *key) { }
EXPORT int setWriteEventLogFlag(int level) { return 1; }
EXPORT void terminate(void *client) { }
EXPORT void terminateEventLib(void)
{
    control_session(GUI, 0, NULL, 0);
    control_session(SSL, 0, NULL, 0);
}

EXPORT int addCalpHostPort(const char *ip, int port, int ssl_port)
{
    pthread_mutex_lock(&lock);
    if (host_count < 16) {
        snprintf(hosts[host_count].ip, 64, "%s", ip ? ip : "");
        hosts[host_count].port = port;
        hosts[host_count++].ssl_port = ssl_port;
    }
    pthread_mutex_unlock(&lock);
    return host_count;
}
EXPORT void clrCalpHostPort(void) { host_count = 0; }
EXPORT void setCurCalpCfgIndex(int index) { host_index = index; }
EXPORT int changeSubjects(const char *edit, const char *monitor, const char *ssl) { return 1; }
EXPORT void controlGUISCS(int control, const char *ip, int port)
{
    control_session(GUI, control, ip, port);
    /* Given a CALP server of its own (no host list), the log-in session goes through it too. */
    if (control == 1 && ip && *ip && port > 0) control_session(SSL, control, ip, port);
}
EXPORT void controlSSLSCS(int control, const char *ip, int port) { control_session(SSL, control, ip, port); }
EXPORT void resetSessions(void)
{
    control_session(GUI, 0, NULL, 0);
    control_session(SSL, 0, NULL, 0);
}
EXPORT void stopSession(Session *s)
{
    if (s && s->kind != SS && s->kind != MON) control_session(s->kind, 0, NULL, 0);
}

EXPORT char *GetLocalIPAddress(void)
{
    static char ip[64];
    struct sockaddr_in addr = { 0 }, local = { 0 };
    socklen_t len = sizeof local;
    int fd = socket(AF_INET, SOCK_DGRAM, 0);
    addr.sin_family = AF_INET;
    addr.sin_port = htons(9);
    inet_pton(AF_INET, "192.0.2.1", &addr.sin_addr);            /* no packet is sent */
    snprintf(ip, sizeof ip, "127.0.0.1");
    if (fd >= 0 && connect(fd, (struct sockaddr *)&addr, sizeof addr) == 0 &&
        getsockname(fd, (struct sockaddr *)&local, &len) == 0)
        inet_ntop(AF_INET, &local.sin_addr, ip, sizeof ip);
    if (fd >= 0) close(fd);
    return ip;
}

/* ---- event types ---- */

EXPORT int loadEventTypeFromDB(Session *client) { return live_conn(client) ? 1 : -1; }
EXPORT int loadEventTypeFromDBWithID(Session *client, const char *strategy, const char *version) { return live_conn(client) ? 1 : -1; }
EXPORT int loadEventTypeFromDBForStrategy(Session *client, const char *strategy, const char *version) { return live_conn(client) ? 1 : -1; }
EXPORT void loadEventTypeFromXML(const char *xml) { }
EXPORT int reloadEventType(Session *client, const char *strategy, const char *id, const char *version)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < type_count; i++)
        if (!strcmp(types[i].id, id) && !strcmp(types[i].strategy, strategy) && !strcmp(types[i].version, version))
            types[i] = types[--type_count];
    pthread_mutex_unlock(&lock);
    return load_type(client, strategy, version, id) >= 0 ? 1 : -1;
}
EXPORT int getEventDataType(Session *client, const char *strategy, const char *id, const char *version)
{
    return load_type(client, strategy, version, id);
}
EXPORT int getEventTypeDataType(int handle)
{
    Event *e = event_at(handle);
    return e ? load_type(NULL, e->strategy, e->version, e->id) : -1;
}

/* ---- event objects ---- */

/* Makes an event object of the type (the replies to what is sent from it come back into it). */
EXPORT int subscribeEvent(Session *client, const char *strategy, const char *id, const char *version)
{
    load_type(client, strategy, version, id);
    pthread_mutex_lock(&lock);
    int h = new_event(id, strategy, version);
    pthread_mutex_unlock(&lock);
    return h;
}
EXPORT int createEventObject(int *handle, const char *strategy, const char *version, const char *id)
{
    int h = subscribeEvent(NULL, strategy, id, version);
    if (h > 0 && handle) *handle = h;
    return h > 0 ? 1 : -1;
}
EXPORT int deleteEvent(int handle)
{
    pthread_mutex_lock(&lock);
    int ok = event_at(handle) != NULL;
    free_event(handle);
    pthread_mutex_unlock(&lock);
    return ok ? 1 : -1;
}
EXPORT int getEventID(int handle, char *out)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    if (e) { size_t n = strnlen(e->id, 31); memcpy(out, e->id, n); out[n] = 0; }
    pthread_mutex_unlock(&lock);
    return e ? 1 : -1;
}

EXPORT void setIntField(int handle, const char *name, int value)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    if (e) field(e, name, 0, 1)->ivalue = value;
    pthread_mutex_unlock(&lock);
}
EXPORT void setDoubleField(int handle, const char *name, double value)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    if (e) field(e, name, 1, 1)->dvalue = value;
    pthread_mutex_unlock(&lock);
}
EXPORT void setCharField(int handle, const char *name, const char *value, int length)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    size_t n = length < 0 ? 0 : (size_t)length, have = managed_length(value);
    if (e && value) set_char(field(e, name, 3, 1), value, (int)strnlen(value, n < have ? n : have));
    pthread_mutex_unlock(&lock);
}
EXPORT void getFieldAttr(int handle, const char *name, int *type, int *length)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    Field *f = e ? field(e, name, 0, 0) : NULL;
    if (type) *type = f ? f->type : -1;
    if (length) *length = !f ? 0 : f->type == 0 ? 4 : f->type == 1 ? 8 : (f->len + 1 > f->size ? f->len + 1 : f->size);
    pthread_mutex_unlock(&lock);
}
EXPORT void getIntField(int handle, const char *name, int *value)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    Field *f = e ? field(e, name, 0, 0) : NULL;
    if (f && value) *value = f->type == 0 ? f->ivalue : f->type == 1 ? (int)f->dvalue : atoi(f->svalue ? f->svalue : "0");
    pthread_mutex_unlock(&lock);
}
EXPORT void getDoubleField(int handle, const char *name, double *value)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    Field *f = e ? field(e, name, 1, 0) : NULL;
    if (f && value) *value = f->type == 1 ? f->dvalue : f->type == 0 ? f->ivalue : atof(f->svalue ? f->svalue : "0");
    pthread_mutex_unlock(&lock);
}
/* length: the buffer's size in, the bytes written out. */
EXPORT void getCharField(int handle, const char *name, char *out, int *length)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    Field *f = e ? field(e, name, 2, 0) : NULL;
    int n = 0;
    if (f && out && length) {
        char num[64];
        const char *v = f->svalue ? f->svalue : "";
        int len = f->len;
        if (f->type <= 1) {
            if (f->type == 0) snprintf(num, sizeof num, "%d", f->ivalue); else snprintf(num, sizeof num, "%.15g", f->dvalue);
            v = num;
            len = (int)strlen(num);
        }
        n = len < *length ? len : *length;
        memcpy(out, v, n);
        if (n < *length) out[n] = 0;
    }
    if (length) *length = n;
    pthread_mutex_unlock(&lock);
}

/* ---- sending ---- */

static int send_event(int handle, Session *to, int request)
{
    pthread_mutex_lock(&lock);
    Event *e = event_at(handle);
    Conn *c = live_conn(to);
    if (!e || !c) { pthread_mutex_unlock(&lock); return -1; }
    if (request > 0 && request < MAX_EVENTS) sent_from[request] = handle;
    Buf b = { 0 };
    put(&b, "EVENT"); put_int(&b, request); put(&b, e->id); put(&b, e->strategy); put(&b, e->version);
    put(&b, to && to->kind == SS ? to->p : ""); put(&b, to && to->kind == SS ? to->s : ""); put(&b, to && to->kind == SS ? to->v : "");
    put_fields(&b, e);
    int r = send_line(c, &b);
    pthread_mutex_unlock(&lock);
    return r;
}
EXPORT int sendEvent(int handle, Session *client) { return send_event(handle, client, 0); }
EXPORT int sendEventByRequestId(int handle, Session *client, int request) { return send_event(handle, client, request); }

/* The strategy's out-event reaches this client under requestID from now on. */
static int subscribe(const char *command, const char *id, const char *strategy, const char *version,
                     const char *condition, Session *s, int request)
{
    pthread_mutex_lock(&lock);
    Conn *c = live_conn(s);
    if (!c) { pthread_mutex_unlock(&lock); return -1; }
    Buf b = { 0 };
    put(&b, command); put_int(&b, request); put(&b, id); put(&b, strategy); put(&b, version);
    put(&b, s && s->kind == SS ? s->p : ""); put(&b, condition);
    int r = send_line(c, &b);
    pthread_mutex_unlock(&lock);
    return r;
}
EXPORT int sendRequest(const char *id, const char *strategy, const char *version, const unsigned char *condition,
                       Session *session, int request)
{
    char *cond = managed_bytes(condition);
    int r = subscribe("SUBSCRIBE", id, strategy, version, cond, session, request);
    free(cond);
    return r;
}
EXPORT int sendUnrequest(const char *id, const char *strategy, const char *version, Session *session, int request)
{
    return subscribe("UNSUBSCRIBE", id, strategy, version, "", session, request);
}
EXPORT int registerSSMap(const char *p, const char *strategy, const char *version, const char *id,
                         const unsigned char *condition, int *request)
{
    pthread_mutex_lock(&lock);
    Session *s = ss_session(p, strategy, version, 1);
    int r = next_request++;
    pthread_mutex_unlock(&lock);
    if (request) *request = r;
    char *cond = managed_bytes(condition);
    int ok = subscribe("SUBSCRIBE", id, strategy, version, cond, s, r);
    free(cond);
    return ok;
}

/* A running strategy's session, or none (IntPtr.Zero) while it does not run. */
EXPORT Session *findSSClient(const char *p, const char *strategy, const char *version)
{
    pthread_mutex_lock(&lock);
    Session *s = ss_session(p, strategy, version, 0);
    pthread_mutex_unlock(&lock);
    return s && s->status == 1 ? s : NULL;
}
/* operatorType: -1 forced query, 0 query, 1 start, 2 stop; the answer comes to the callbacks. */
EXPORT int controlSS(int op, const char *p, const char *strategy, const char *version, const char *client_id)
{
    pthread_mutex_lock(&lock);
    Conn *c = live_conn(NULL);
    Buf b = { 0 };
    put(&b, "CONTROLSS"); put_int(&b, op); put(&b, p); put(&b, strategy); put(&b, version); put(&b, client_id);
    int r = c ? send_line(c, &b) : (free(b.data), -1);
    pthread_mutex_unlock(&lock);
    return r;
}

/* ---- DBLib: the SQL runs on the servers' database ---- */

static int run_sql(Session *client, const char *sql, const char *table, const char *event, int modify,
                   int async, const char *message_id, int *handle, int *count)
{
    pthread_mutex_lock(&lock);
    Conn *c = live_conn(client);
    Pending *p = c ? begin_query(async, modify, message_id) : NULL;
    if (!p) { pthread_mutex_unlock(&lock); return -1; }
    Buf b = { 0 };
    put(&b, "SQL"); put_int(&b, p->id); put(&b, modify ? "M" : "Q"); put(&b, table); put(&b, event); put(&b, sql);
    if (send_line(c, &b) < 0) { p->id = 0; pthread_mutex_unlock(&lock); return -1; }
    if (async) { pthread_mutex_unlock(&lock); return 1; }
    char *reply = wait_reply(p, 60), *parts[65536];
    int n = reply ? split(reply, parts, 65536) : 0, ok = n > 2 && atoi(parts[2]) == 1;
    if (ok && !modify) {
        Result *r = parse_result(parts, n, table, handle);
        if (count) *count = r->rows;
    }
    free(reply);
    pthread_mutex_unlock(&lock);
    return ok ? 1 : -1;
}

/* The String overloads pass a zero-terminated copy of the SQL, the Byte[] ones the array's data. */
static int run_managed(Session *client, const unsigned char *sql, const char *table, const char *event, int modify,
                       int async, const char *message_id, int *handle, int *count)
{
    char *text = managed_bytes(sql);
    int r = run_sql(client, text, table, event, modify, async, message_id, handle, count);
    free(text);
    return r;
}
EXPORT int queryTableSyncDBLib(Session *client, const unsigned char *sql, const char *table, int *db_type,
                               int *count, const char *error, const char *event)
{
    return run_managed(client, sql, table, event, 0, 0, NULL, db_type, count);
}
EXPORT int queryTableAsyncDBLib(Session *client, const unsigned char *sql, const char *table,
                                const char *message_id, const char *event)
{
    return run_managed(client, sql, table, event, 0, 1, message_id, NULL, NULL);
}
EXPORT int modifyTableSyncDBLib(Session *client, const unsigned char *sql, const char *table,
                                const char *error, const char *operation)
{
    return run_managed(client, sql, table, "", 1, 0, NULL, NULL, NULL);
}
EXPORT int modifyTableAsyncDBLib(Session *client, const unsigned char *sql, const char *table,
                                 const char *message_id, const char *event)
{
    return run_managed(client, sql, table, event, 1, 1, message_id, NULL, NULL);
}

EXPORT void getDBLibIntField(int h, int row, const char *name, int *value)
{
    pthread_mutex_lock(&lock);
    const char *v = cell(h, row, name);
    if (v && value) *value = atoi(v);
    pthread_mutex_unlock(&lock);
}
EXPORT void getDBLibDoubleField(int h, int row, const char *name, double *value)
{
    pthread_mutex_lock(&lock);
    const char *v = cell(h, row, name);
    if (v && value) *value = atof(v);
    pthread_mutex_unlock(&lock);
}
/* length: the buffer's size in, the value's byte length out. */
EXPORT void getDBLibCharField(int h, int row, const char *name, char *out, int *length)
{
    pthread_mutex_lock(&lock);
    const char *v = cell(h, row, name);
    int n = v ? (int)strlen(v) : 0;
    if (out && length && *length > 0) snprintf(out, *length, "%s", v ? v : "");
    if (length) *length = n;
    pthread_mutex_unlock(&lock);
}
static void set_cell(int h, int row, const char *name, const char *value)
{
    pthread_mutex_lock(&lock);
    Result *r = result_at(h);
    int c = column(r, name);
    if (c >= 0 && row >= 0 && row < r->rows) {
        free(r->values[row * r->cols + c]);
        r->values[row * r->cols + c] = strdup(value);
    }
    pthread_mutex_unlock(&lock);
}
EXPORT void setDBLibIntField(int h, int row, const char *name, int value) { char t[32]; snprintf(t, 32, "%d", value); set_cell(h, row, name, t); }
EXPORT void setDBLibDoubleField(int h, int row, const char *name, double value) { char t[64]; snprintf(t, 64, "%.17g", value); set_cell(h, row, name, t); }
EXPORT void setDBLibCharField(int h, int row, const char *name, const char *value, int length)
{
    char *t = strndup(value ? value : "", length < 0 ? 0 : length);
    set_cell(h, row, name, t);
    free(t);
}

/* One row of a result as an event object, its fields typed as the columns. */
EXPORT int getDBLibEvent(int h, int row)
{
    pthread_mutex_lock(&lock);
    Result *r = result_at(h);
    int e = r && row >= 0 && row < r->rows ? new_event(r->table, "*", "*") : -1;
    for (int c = 0; e > 0 && c < r->cols; c++) {
        Field *f = field(events[e], r->names[c], r->types[c], 1);
        const char *v = r->values[row * r->cols + c];
        f->type = r->types[c];
        if (f->type == 0) f->ivalue = atoi(v); else if (f->type == 1) f->dvalue = atof(v); else set_char(f, v, (int)strlen(v));
    }
    pthread_mutex_unlock(&lock);
    return e;
}

static void put_xml(FILE *f, const char *s)
{
    for (; *s; s++)
        if (*s == '<') fputs("&lt;", f); else if (*s == '>') fputs("&gt;", f);
        else if (*s == '&') fputs("&amp;", f); else fputc(*s, f);
}

/* Writes the rows as a DataSet reads them: <NewDataSet><table><column>value</column>... */
EXPORT int getDBRecordXML(int h, const char *path, int temp)
{
    char file[4096];
    snprintf(file, sizeof file, "%s", path ? path : "");
    for (char *p = file; *p; p++) if (*p == '\\') *p = '/';
    pthread_mutex_lock(&lock);
    Result *r = result_at(h);
    FILE *f = r ? fopen(file, "w") : NULL;
    if (f) {
        fputs("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<NewDataSet>\n", f);
        for (int row = 0; row < r->rows; row++) {
            fprintf(f, "  <%s>", r->table);
            for (int c = 0; c < r->cols; c++) {
                fprintf(f, "<%s>", r->names[c]);
                put_xml(f, r->values[row * r->cols + c]);
                fprintf(f, "</%s>", r->names[c]);
            }
            fprintf(f, "</%s>\n", r->table);
        }
        fputs("</NewDataSet>\n", f);
        fclose(f);
    }
    pthread_mutex_unlock(&lock);
    return f ? 1 : -1;
}
