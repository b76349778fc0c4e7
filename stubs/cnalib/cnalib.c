/*
 * cnalib stand-in: a plain stand-in for the camera network device library cnalib.dll.
 * It is NOT the real library: it talks to no camera and no network. It was written only from
 * the C# callers of this project (the DllImport list in Cnalib.cs, the Cnalib*.cs wrappers,
 * CnaCommandString.Enum.cs and the callers in 002). Mono loads it for "cnalib.dll".
 *
 * What it does: the set_* keep their values and the get_* / is_* return them; the sends keep one
 * value per (camera, command) and answer as a plain camera system would, through the callbacks
 * that set_update_callback / set_capt_callback registered. check_install_key always refuses.
 * The system requests (panel/CCU assignments, diagnosis, identity), the text data and the format
 * statuses keep and answer what their sections below describe.
 *
 * Cameras: 1..N are connected, N = the environment variable CNALIB_CAMERAS (read at each use, so
 * a camera can be taken away while running; unset: all 96). A connected camera answers broadcasts
 * and requests without being selected first, and is_ccu_exist_syscam says its CCU is there and
 * is_chu_exist_syscam its CHU, while its head is powered on (bit 0x01 of the CMDID_CAMPWCTRL byte: one
 * whose head is off answers none of its CHU's system requests, but still the camera protocol's settings); a
 * camera out of 1..N takes no command, answers nothing and cannot be selected.
 * A camera has a BPU only when the environment variable CNALIB_BPU names it (camera numbers
 * separated by commas, e.g. CNALIB_BPU=2; unset: none): see the system management section.
 *
 * Protocol of a send_<name>_com(amod, cmod, data..., com, ...):
 *  - cmod (CommandModifier): 0 CM_REL adds data to the kept value, 1 CM_ABS sets it, 2 CM_CLEAR
 *    sets 0 (any other value sets, as CM_ABS). Switch commands with a mask change only the bits of
 *    the mask; CM_REL on a switch (on/off or mask) inverts it. CM_REL 0 on a level, or a mask of 0,
 *    changes nothing and answers the kept value: that is how a value is asked for. Sends without
 *    cmod set their data; requests (no data) change nothing.
 *  - Switch bytes: an on/off or mode send listed in SWITCHES (cnalib_sends.h) changes only its bits
 *    of the switch byte that holds it (the slot of that byte's CommandId, e.g. flare_on: 0x08 of
 *    CMDID_CHUFUNC01) and is answered, and put in a command buffer, as that byte, whole. A camera that
 *    takes SLS on (shutter_sls_on) leaves ECS and turns the shutter on (shutter_ecs_on off, shutter_on
 *    on) and answers their byte too when that changes it.
 *  - Step codes: a send listed in STEPS (cnalib_sends.h) with CM_ABS and data 0x80 (up) or 0x40 (down)
 *    steps the kept value by one, not below 0 and not past the largest step listed for it.
 *  - ALL CLEAR of the matrix, SD matrix and OHB matrix clears (CM_CLEAR) its linear matrix and the hue
 *    and saturation of each phase.
 *  - Auto setups (AUTO in SENDS: ABB, AWB, auto hue 1..3, level, auto white / black shading, reference
 *    store; data = AutoSetupStatus): a status request answers the kept status, a start, standby or
 *    execute runs it (answers AUTO_EXECUTE, then keeps AUTO_OK), another status (a break) is kept. Each
 *    answers CMDID_CHUAUTOSETUPREQ with lparam = kind << 8 | status, kind = its place in that list (the
 *    order of the library's answer table); send_chu_auto_setup_req_com asks every one of them.
 *  - File recalls: a recall keeps the file number as the recalled number and its cancel (SWITCHES,
 *    mask 0xFF) sets it to 0, answered under the CommandId that holds it (the standard, scene and lens
 *    files': their requests'). The stores and recalls in EXECS (cnalib_sends.h) also answer their
 *    exec status (FileStoreRecallExecStatus, lparam = file number << 8 | status): EXEC at once, and
 *    SUCCESS as a camera reports it when done, with the stand-in's next answer, after the sender has
 *    gone on.
 *  - Files: a camera offers the most file slots of each kind that the program has (init_system). A
 *    converter or SR Live metadata file is there once stored or sent to the camera (request_file_send
 *    into that slot): its request, its store and a file sent into it answer
 *    file << 8 | FileStatus (CAM_FILE_EXIST or FILE_NOT_EXIST). A file name sent (converter, SR Live
 *    metadata, lens) is kept as text data of that camera; a name send or request answers the file
 *    number and get_text_data gives the name (empty: never named). check_sr_live_metadata_file_format
 *    takes only a file of the layout that a camera's file read to the PC has (camera_file): 4-byte
 *    commands of the camera protocol.
 *  - amod (AddressModifier): 97 / 98 = every connected camera, less the current one when
 *    all_without_own; 1..96 = that camera; else the current camera. The sends without amod
 *    (panelActive, irismbActive, active, para, call) go to the current camera; those with a
 *    req_reply answer only when it is true.
 *  - com NULL: the value is kept, then for each camera reached the update callback gets
 *    (hint = CommandId of the command, wparam = camera number, lparam = new value: bool 0/1,
 *    byte 0..255, Int16 sign-extended) when the command has a CommandId, and the capt callback
 *    gets (group, address, data0, data1, camera number). Returns true. The callbacks are called from a
 *    thread of the stand-in's own, as the device library answers from its own (a camera select's answer
 *    too); the send returns once they have been called.
 *  - com not NULL: nothing is sent; the command is appended to com: com[0] = bytes that follow,
 *    then group, address, data0, data1 for each command. data0/data1 carry the value that results
 *    from cmod (high byte, low byte), for a mask command the mask and the resulting byte. The first
 *    send into an empty buffer with amod 1..96, 97 or 98 begins it with a camera select
 *    (CNU_SWITCH_ABS 0x61, CNU_SW_CAMERA_SELECT 2, the camera), so that com[3] is the camera the
 *    buffer is addressed to (the overview copy writes its target there). After it a buffer holds
 *    50 bytes of commands (_MAX_COMMAND_LENGTH): when the command does not fit, false is returned
 *    with com untouched (callers store it and retry with a new buffer).
 *  - send_com(com) applies the commands of a buffer to the camera in com[3] when the buffer begins
 *    with a camera select (97 / 98: every connected camera), else to the current camera, and answers as
 *    above for each camera reached. Each command is read at the length of its group (get_com_len):
 *    the plain switch groups (0x20, 0x21, 0x40, 0x41, 0x60, 0x61) 3 bytes, the others 4. A command
 *    of another group is answered through the capt callback as it is.
 *  - Each command has its own (group, address) = (0xE0 + slot / 256, slot % 256); the slot is the
 *    command's place in SENDS (cnalib_sends.h); matrix hue / saturation have 16 slots, one per
 *    phase (hint = CommandId of phase 0 + phase); a return's aspect and letter box 4, one per return
 *    1..4 (hint = CommandId of return 1 + type; other types take nothing), where data MAX_COM_DATA
 *    0xC0 with CM_ABS changes nothing and asks for the largest step the CCU offers (kept from the
 *    start, init_system) under the CommandId of that maximum.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <sys/stat.h>
#include "cnalib_sends.h"

typedef int32_t BOOL;	/* C# bool: 4-byte Win32 BOOL */
typedef uint8_t u8;
typedef void (*UpdateCallBackCnaProc)(int32_t hint, int32_t wparam, int32_t lparam);
typedef void (*CaptCallBackCnaProc)(u8 group, u8 address, u8 data0, u8 data1, int32_t cam_no);

enum { CM_REL = 0, CM_ABS = 1, CM_CLEAR = 2 };
enum { ADR_SEL_BROADCAST = 97, ADR_BROADCAST = 98 };
enum { CNU_SWITCH_ABS = 0x61, CNU_SW_CAMERA_SELECT = 2 };	/* CommandGroups, CNU_SW_Address */
enum { K_REQ, K_BOOL, K_BYTE, K_I16, K_MASK };
#define NOID (-1)
#define MAX_CAM 96			/* SL_MAX_CAMERA_COUNT */
#define PHASES 16
#define COM_MAX 50			/* _MAX_COMMAND_LENGTH */
#define COM_BUF 60			/* MAX_COMMAND_LENGTH */
#define GROUP_BASE 0xE0
#define GROUP_SELECT 0xEF		/* select_* of the format statuses */
#define SEL_TYPES 64
#define FT_SLOTS 16
#define TEXT_ROWS 1024
#define TEXT_LEN 50			/* TEXT_DATA_MAX_LEN */
#define RETURNS 4			/* the returns with an aspect and a letter box (CCU_SW_RET1..4_LETTER_BOX_MODE) */
#define MAX_COM_DATA 0xC0		/* CommandBitMask.MAX_COM_DATA */

/* shapes: kind of value, number of slots */
#define I16_K K_I16
#define I16W_K K_I16
#define PH_K K_I16
#define SELST_K K_I16
#define BOOL_K K_BOOL
#define BOOLW_K K_BOOL
#define SETB_K K_BOOL
#define B1_K K_BOOL
#define B2_K K_BOOL
#define BYTE_K K_BYTE
#define BYTEW_K K_BYTE
#define SET8_K K_BYTE
#define NAME_K K_BYTE
#define TYPE8_K K_BYTE
#define RMAX_K K_BYTE
#define MASK_K K_MASK
#define REQ_K K_REQ
#define DST_K K_REQ
#define NONE_K K_REQ
#define TREQ_K K_REQ
#define CREQ_K K_REQ
#define ALLCLR_K K_REQ
#define GATE_K K_BOOL
#define HOLD_K K_MASK
#define REQ8_K K_REQ
#define AUTO_K K_BYTE
#define EXEC_K K_BYTE
#define AREQ_K K_REQ
#define LEVEL_K K_REQ
#define PH_N PHASES
#define TYPE8_N RETURNS
#define RMAX_N RETURNS
#define SELST_N 1
#define I16_N 1
#define I16W_N 1
#define BOOL_N 1
#define BOOLW_N 1
#define SETB_N 1
#define B1_N 1
#define B2_N 1
#define BYTE_N 1
#define BYTEW_N 1
#define SET8_N 1
#define NAME_N 1
#define MASK_N 1
#define REQ_N 1
#define DST_N 1
#define NONE_N 1
#define TREQ_N 1
#define CREQ_N 1
#define ALLCLR_N 1
#define GATE_N 1
#define HOLD_N 1
#define REQ8_N 1
#define AUTO_N 1
#define EXEC_N 1
#define AREQ_N 1
#define LEVEL_N 1

#define SLOT_ENUM(shape, name, id) S_##name, S_##name##_end = S_##name + shape##_N - 1,
enum { SENDS(SLOT_ENUM) N_SLOTS };

struct cmd { int16_t id; u8 kind; uint16_t base; };
#define CMD_ROW(shape, name, id) [S_##name ... S_##name##_end] = { id, shape##_K, S_##name },
static const struct cmd cmds[N_SLOTS] = { SENDS(CMD_ROW) };

struct note { int32_t hint, cam, value; u8 b[4]; };

/* the auto setups, in the order of the CNA library's answer table: kind 0..8 of their answer, hint
 * CMDID_CHUAUTOSETUPREQ, lparam = kind << 8 | status (AutoSetupStatus) */
static const int autos[] = { S_black_abb, S_white_awb, S_skindetail1_auto_hue_ch, S_skindetail2_auto_hue_ch,
	S_skindetail3_auto_hue_ch, S_mode_level, S_white_shd_auto_white_shading, S_black_shd_auto_black_shading, S_reference_store };
#define N_AUTOS (int)(sizeof autos / sizeof autos[0])
enum { AUTO_STATUS_REQUEST, AUTO_START, AUTO_BREAK, AUTO_OK, AUTO_NG, AUTO_EXECUTE, AUTO_STANDBY };	/* AutoSetupStatus */

static int auto_kind(int s)
{
	int k;
	for (k = 0; k < N_AUTOS; k++)
		if (autos[k] == s)
			return k;
	return -1;
}

/* the camera's files (converter, SR Live metadata; lens: names only): a store, or a file sent to the camera
 * (request_file_send of its transfer kind less the 0xA0 flags, into slot n), makes file n (1..32) there, bit
 * n - 1 of there[camera][kind], and a store, a file sent and the file's request answer n << 8 | CAM_FILE_EXIST or
 * FILE_NOT_EXIST (FileStatus). A name sent is kept as the text of its kind (KindOfCharcterPattern), row n, of each camera
 * reached; the name send and its request answer n, and get_text_data gives the name (see name_send) */
enum { CAM_FILE_EXIST = 8, FILE_NOT_EXIST = 9 };	/* FileStatus */
enum { CP_KIND_LENS_FILE_NAME = 1, CP_KIND_CONVERTER_FILE_NAME, CP_KIND_SR_LIVE_METADATA_FILE_NAME };
static const struct fk { int16_t request, store, name; int32_t text; u8 file; } fks[] = {
	{ S_converter_file_request, S_converter_file_store, S_converter_file_name, CP_KIND_CONVERTER_FILE_NAME, 0x1B },
	{ S_sr_live_metadata_file_request, S_sr_live_metadata_file_store, S_sr_live_metadata_file_name, CP_KIND_SR_LIVE_METADATA_FILE_NAME, 0x1E },
	{ -1, -1, S_lens_name, CP_KIND_LENS_FILE_NAME, 0 },
};
#define N_FKS (int)(sizeof fks / sizeof fks[0])
static uint32_t there[MAX_CAM + 1][N_FKS];

/* the answer of slot s that keeps v for camera c: of a file's request or store, file v << 8 | its FileStatus
 * (a store makes it there first); else v (under the lock) */
static int32_t file_answer(int s, int c, int32_t v)
{
	int k;
	for (k = 0; k < N_FKS; k++)
		if (s == fks[k].request || s == fks[k].store) {
			if (s == fks[k].store && v >= 1 && v <= 32)
				there[c][k] |= 1u << (v - 1);
			return v << 8 | (v >= 1 && v <= 32 && (there[c][k] >> (v - 1) & 1) ? CAM_FILE_EXIST : FILE_NOT_EXIST);
		}
	return v;
}

/* the results that a camera reports when it is done (exec_send): noted in late, due once the send that
 * noted them has answered, and answered with the next answer, after the sender has gone on */
#define N_LATE (MAX_CAM * 2)
static struct note late[N_LATE], due[N_LATE];
static int n_late, n_due;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static UpdateCallBackCnaProc update_proc;
static CaptCallBackCnaProc capt_proc;
static int32_t cur_cam;
static int32_t val[MAX_CAM + 1][N_SLOTS];
static u8 has[MAX_CAM + 1][N_SLOTS];	/* a value was kept */

static int cam_slot(int32_t c) { return c >= 1 && c <= MAX_CAM ? c : 0; }

/* N: cameras 1..N are connected (CNALIB_CAMERAS, default all) */
static int cameras(void)
{
	const char *s = getenv("CNALIB_CAMERAS");
	int n = s && *s ? atoi(s) : MAX_CAM;
	return n < 0 ? 0 : n > MAX_CAM ? MAX_CAM : n;
}

static int32_t fit(int kind, int32_t v)
{
	switch (kind) {
	case K_BOOL: return v != 0;
	case K_BYTE: case K_MASK: return v & 0xFF;
	case K_I16: return (int16_t)v;
	default: return v;
	}
}

/* the switch bytes that hold the bits of the on/off and mode sends (SWITCHES in cnalib_sends.h) */
struct sw { int16_t send, id; u8 mask; };
#define SW_ROW(send, id, mask) { S_##send, id, mask },
static const struct sw sws[] = { SWITCHES(SW_ROW) };
#define N_SWS (int)(sizeof sws / sizeof sws[0])
static int id_slot(int id);

/* the slot that keeps what send s changes: the switch byte holding its bits (*mask = them), or s itself */
static int holder(int s, int *mask)
{
	int i, h;
	for (i = 0; i < N_SWS; i++)
		if (sws[i].send == s && (h = id_slot(sws[i].id)) >= 0) {
			*mask = sws[i].mask;
			return h;
		}
	return s;
}

/* the sends that take step codes (STEPS in cnalib_sends.h): the largest step of each */
enum { STEP_UP = 0x80, STEP_DOWN = 0x40 };
struct step { int16_t send, top; };
#define STEP_ROW(send, top) { S_##send, top },
static const struct step steps[] = { STEPS(STEP_ROW) };
#define N_STEPS (int)(sizeof steps / sizeof steps[0])

/* the value that send s leaves in slot h (s, or the switch byte holding its bits) */
static int32_t resolve(int s, int h, int32_t old, int cmod, int32_t d, int mask)
{
	int32_t v;
	int k = cmds[s].kind, sh = 0, i;
	for (i = 0; i < N_STEPS && cmod == CM_ABS && (d == STEP_UP || d == STEP_DOWN); i++)
		if (steps[i].send == s) {	/* a step code: one step up or down from the kept value */
			v = (old & 0xFF) + (d == STEP_UP ? 1 : -1);
			d = v < 0 ? 0 : v > steps[i].top ? steps[i].top : v;
			break;
		}
	if (k == K_REQ && h == s)	/* a request held by a byte (a recall cancel) sets its bits below: to 0 */
		return old;
	if (h != s || k == K_MASK) {	/* bits of a switch byte: CM_REL inverts them, a mask of 0 changes nothing */
		while (mask && !((mask >> sh) & 1))
			sh++;
		if (cmod == CM_REL)
			v = k == K_BOOL || k == K_MASK ? ~old : (((old & mask) >> sh) + d) << sh;
		else
			v = cmod == CM_CLEAR ? 0 : k == K_BOOL ? (d ? mask : 0) : k == K_MASK ? d : d << sh;
		return fit(cmds[h].kind, (old & ~mask) | (v & mask));
	}
	v = cmod == CM_REL ? (k == K_BOOL ? !old : old + d) : cmod == CM_CLEAR ? 0 : d;
	return fit(k, v);
}

static void encode(int s, int32_t v, int mask, u8 *p)
{
	p[0] = GROUP_BASE + s / 256;
	p[1] = s % 256;
	p[2] = cmds[s].kind == K_MASK ? mask : (v >> 8) & 0xFF;
	p[3] = v & 0xFF;
}

static int32_t decode(int s, const u8 *p, int32_t old)
{
	if (cmds[s].kind == K_REQ)
		return old;
	if (cmds[s].kind == K_MASK)
		return (old & ~p[2]) | (p[3] & p[2]);
	return fit(cmds[s].kind, (int16_t)(p[2] << 8 | p[3]));
}

/* keeps v for camera c and notes the answer (under the lock) */
static void keep(int s, int c, int32_t v, struct note *n)
{
	int k = auto_kind(s);
	val[c][s] = v;
	has[c][s] = 1;
	n->hint = cmds[s].id == NOID ? -1 : cmds[s].id + (s - cmds[s].base);
	n->cam = c;
	n->value = k >= 0 ? k << 8 | v : file_answer(s, c, v);
	encode(s, v, 0xFF, n->b);
}

/* the answers come from a thread of the stand-in's own, as a device library's do: a job holds nd notes for the
 * update callback only (results due, a camera select's answer), then count notes for both callbacks (the update
 * callback when they have a CommandId) */
struct job { int nd, count; UpdateCallBackCnaProc u; CaptCallBackCnaProc k; struct note n[]; };

static void *answering(void *arg)
{
	const struct job *j = arg;
	const struct note *n = j->n;
	int i;
	for (i = 0; i < j->nd + j->count; i++) {
		if (j->u && (i < j->nd || n[i].hint >= 0))
			j->u(n[i].hint, n[i].cam, n[i].value);
		if (j->k && i >= j->nd)
			j->k(n[i].b[0], n[i].b[1], n[i].b[2], n[i].b[3], n[i].cam);
	}
	return NULL;
}

/* unlocks, then answers the notes from a thread of its own and waits until it has called the callbacks with
 * them, so that what is read after a send is there (a callback may call back in: nothing is locked meanwhile) */
static void hand(const struct note *d, int nd, const struct note *n, int count)
{
	struct job *j = malloc(sizeof *j + (nd + count) * sizeof *n);
	pthread_t t;
	if (j) {
		memcpy(j->n, d, nd * sizeof *d);
		if (count)
			memcpy(j->n + nd, n, count * sizeof *n);
		j->nd = nd;
		j->count = count;
		j->u = update_proc;
		j->k = capt_proc;
	}
	pthread_mutex_unlock(&mu);
	if (j && pthread_create(&t, NULL, answering, j) == 0)
		pthread_join(t, NULL);
	free(j);
}

/* answers (under the lock; unlocks): first the results due from before, then these; the results noted since
 * become due */
static void answer(const struct note *n, int count)
{
	struct note d[N_LATE];
	int nd = n_due;
	memcpy(d, due, nd * sizeof *d);
	memcpy(due, late, n_late * sizeof *due);
	n_due = n_late;
	n_late = 0;
	hand(d, nd, n, count);
}

/* bytes of a command of the group: the plain switch groups (CHU / CCU / CNU_SWITCH_REL / ABS:
 * group, address, data) 3, the others (analog, mask switch, trimming, ext, the stand-in's own) 4 */
static int com_len(u8 group) { return group >= 0x20 && group < 0x80 && (group & 0x1E) == 0 ? 3 : 4; }

/* 3 when com begins with a camera select (com[3] = the camera), else 0 */
static int addressed(const u8 *com) { return com[0] >= 3 && com[1] == CNU_SWITCH_ABS && com[2] == CNU_SW_CAMERA_SELECT ? 3 : 0; }

/* appends a 4-byte command to com; 0 when it does not fit */
static int append(u8 *com, const u8 *p)
{
	int len = com[0];
	if (len - addressed(com) + 4 > COM_MAX)
		return 0;
	memcpy(com + 1 + len, p, 4);
	com[0] = len + 4;
	return 1;
}

/* a camera that takes SLS on (send s) leaves ECS and turns the shutter on: keeps and notes their byte when that
 * changes it (under the lock); the notes written */
static int sls_on(int s, int c, struct note *n)
{
	int m = 0, h;
	int32_t v;
	if (s != S_shutter_sls_on || !(val[c][holder(s, &m)] & m))
		return 0;
	h = holder(S_shutter_ecs_on, &m);
	v = resolve(S_shutter_ecs_on, h, val[c][h], CM_ABS, 0, m);
	h = holder(S_shutter_on, &m);
	v = resolve(S_shutter_on, h, v, CM_ABS, 1, m);
	if (v == val[c][h])
		return 0;
	keep(h, c, v, n);
	return 1;
}

/* a camera whose head is off (bit 0x01 of its CMDID_CAMPWCTRL byte) has no CHU to answer its CHU's requests: the
 * levels and camera number (send s) and its part of the identity and diagnosis requests (s -1) (under the lock) */
static int no_chu(int s, int c)
{
	return (s == -1 || s == S_chu_optical_level_req || s == S_chu_reflection_level_req || s == S_chu_camera_number_swreq)
		&& !(val[c][S_campw_ctrl_swreq] & 0x01);
}

static BOOL do_send(int s, int amod, int cmod, int32_t d, int mask, u8 *com, BOOL awo)
{
	struct note n[2 * (MAX_CAM + 1)];
	int cnt = 0, c, cur, h, last = cameras();
	u8 p[4];
	pthread_mutex_lock(&mu);
	cur = cam_slot(cur_cam);
	h = holder(s, &mask);
	if (amod == ADR_SEL_BROADCAST || amod == ADR_BROADCAST) {
		if (!com) {
			for (c = 1; c <= last; c++)
				if (!(awo && c == cur) && !no_chu(s, c)) {
					keep(h, c, resolve(s, h, val[c][h], cmod, d, mask), &n[cnt++]);
					cnt += sls_on(s, c, &n[cnt]);
				}
			answer(n, cnt);
			return 1;
		}
		c = cur;
	} else
		c = amod >= 1 && amod <= MAX_CAM ? amod : cur;
	if (com) {
		int ok;
		encode(h, resolve(s, h, val[c][h], cmod, d, mask), mask, p);
		if (com[0] == 0 && amod >= 1 && amod <= ADR_BROADCAST) {	/* addressed: begins with the camera select */
			com[0] = 3;
			com[1] = CNU_SWITCH_ABS;
			com[2] = CNU_SW_CAMERA_SELECT;
			com[3] = amod;
		}
		ok = append(com, p);
		pthread_mutex_unlock(&mu);
		return ok;
	}
	if (c <= last && !no_chu(s, c)) {	/* a camera not connected takes nothing; one whose head is off answers no CHU request */
		keep(h, c, resolve(s, h, val[c][h], cmod, d, mask), &n[cnt++]);
		cnt += sls_on(s, c, &n[cnt]);
	}
	answer(n, cnt);
	return 1;
}

/* a return's aspect / letter box (slot s, its largest step in slot max): see the top comment */
static BOOL ret_send(int s, int max, u8 amod, u8 cmod, int8_t type, u8 d, u8 *com)
{
	if (type < 0 || type >= RETURNS)
		return 1;
	if (cmod == CM_ABS && d == MAX_COM_DATA)
		return do_send(max + type, amod, CM_REL, 0, 0, com, 0);
	return do_send(s + type, amod, cmod, d, 0, com, 0);
}

/* an auto setup (slot s) sent stat: a status request answers the kept status; a start, a standby (there is
 * no condition to wait for here) or an execute runs it: answers AUTO_EXECUTE, then keeps and answers
 * AUTO_OK; another status (a break) is kept and answered */
static BOOL auto_send(int s, u8 amod, u8 stat, u8 *com)
{
	if (stat == AUTO_STATUS_REQUEST)
		return do_send(s, amod, CM_REL, 0, 0, com, 0);
	if (stat == AUTO_START || stat == AUTO_STANDBY || stat == AUTO_EXECUTE) {
		if (!com)
			do_send(s, amod, CM_ABS, AUTO_EXECUTE, 0, NULL, 0);
		stat = AUTO_OK;
	}
	return do_send(s, amod, CM_ABS, stat, 0, com, 0);
}

/* the auto setup status request: a status request of each auto setup (into com: all of them, or false
 * with com untouched when they do not fit) */
static BOOL auto_req(u8 amod, u8 *com)
{
	int k, ok = 1;
	if (com && com[0] - addressed(com) + 4 * N_AUTOS > COM_MAX)
		return 0;
	for (k = 0; k < N_AUTOS; k++)
		ok &= do_send(autos[k], amod, CM_REL, 0, 0, com, 0);
	return ok;
}

/* a file store or recall of EXECS (cnalib_sends.h), file file_no: kept (and answered, a recall: the
 * recalled number) as its shape says, then its exec status (FileStoreRecallExecStatus, lparam = file_no
 * << 8 | status) answers EXEC at once and SUCCESS later, as noted above */
struct ex { int16_t send, id; };
#define EX_ROW(send, id) { S_##send, id },
static const struct ex exs[] = { EXECS(EX_ROW) };
#define N_EXS (int)(sizeof exs / sizeof exs[0])
enum { EXEC_EXEC = 1, EXEC_SUCCESS = 2 };	/* FileStoreRecallExecStatus: NONE, EXEC, SUCCESS, FAILURE */

static int reached(int amod, int *cams);
static void sys_note(struct note *n, int32_t hint, int32_t value);

static BOOL exec_send(int s, u8 amod, u8 file_no, u8 *com)
{
	struct note n[MAX_CAM + 1];
	int cams[MAX_CAM + 1], ncam, i, k, id = NOID;
	BOOL ok = do_send(s, amod, CM_ABS, file_no, 0, com, 0);
	if (com)
		return ok;
	for (k = 0; k < N_EXS; k++)
		if (exs[k].send == s)
			id = exs[k].id;
	pthread_mutex_lock(&mu);
	ncam = reached(amod, cams);
	for (i = 0; i < ncam; i++) {
		sys_note(&n[i], id, file_no << 8 | EXEC_EXEC);
		n[i].cam = cams[i];
		if (n_late < N_LATE) {
			late[n_late] = n[i];
			late[n_late++].value = file_no << 8 | EXEC_SUCCESS;
		}
	}
	answer(n, ncam);
	return ok;
}

static int put_text(int cam, int32_t kind, u8 row, const char *data);

/* a file name send (NAME in SENDS) of file file_no: a name (len characters; not into a buffer) is kept for each
 * camera reached as the text of its kind (fks), row file_no; then answered as the request (no name) is */
static BOOL name_send(int s, u8 amod, u8 file_no, const char *name, u8 len, u8 *com)
{
	char text[TEXT_LEN + 1];
	int cams[MAX_CAM + 1], ncam, i, k;
	for (k = 0; k < N_FKS && fks[k].name != s; k++)
		;
	if (name && !com && k < N_FKS) {
		snprintf(text, sizeof text, "%.*s", len, name);
		pthread_mutex_lock(&mu);
		ncam = reached(amod, cams);
		for (i = 0; i < ncam; i++)
			put_text(cams[i], fks[k].text, file_no, text);
		pthread_mutex_unlock(&mu);
	}
	return do_send(s, amod, CM_ABS, file_no, 0, com, 0);
}

/* the send functions, one per line of SENDS */
#define API __attribute__((visibility("default")))
#define I16_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, int16_t d, u8 *com) { return do_send(S_##n, amod, cmod, d, 0, com, 0); }
#define I16W_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, int16_t d, u8 *com, BOOL awo) { return do_send(S_##n, amod, cmod, d, 0, com, awo); }
#define BOOL_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, BOOL d, u8 *com) { return do_send(S_##n, amod, cmod, d, 0, com, 0); }
#define BOOLW_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, BOOL d, u8 *com, BOOL awo) { return do_send(S_##n, amod, cmod, d, 0, com, awo); }
#define BYTE_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, u8 d, u8 *com) { return do_send(S_##n, amod, cmod, d, 0, com, 0); }
#define BYTEW_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, u8 d, u8 *com, BOOL awo) { return do_send(S_##n, amod, cmod, d, 0, com, awo); }
#define MASK_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, u8 d, u8 mask, u8 *com) { return do_send(S_##n, amod, cmod, d, mask, com, 0); }
#define REQ_FN(n) API BOOL send_##n##_com(u8 amod, u8 *com) { return do_send(S_##n, amod, CM_ABS, 0, 0, com, 0); }
#define SET8_FN(n) API BOOL send_##n##_com(u8 amod, u8 d, u8 *com) { return do_send(S_##n, amod, CM_ABS, d, 0, com, 0); }
#define SETB_FN(n) API BOOL send_##n##_com(u8 amod, BOOL d, u8 *com) { return do_send(S_##n, amod, CM_ABS, d, 0, com, 0); }
#define DST_FN(n) API BOOL send_##n##_com(u8 amod, int32_t dst, u8 *com) { (void)dst; return do_send(S_##n, amod, CM_ABS, 0, 0, com, 0); }
#define NONE_FN(n) API BOOL send_##n##_com(void) { return 1; }
#define PH_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, u8 phase, int16_t d, u8 *com) { return do_send(S_##n + phase % PHASES, amod, cmod, d, 0, com, 0); }
#define TYPE8_FN(n) API BOOL send_##n##_com(u8 amod, u8 cmod, int8_t type, u8 d, u8 *com) { return ret_send(S_##n, S_##n##_max, amod, cmod, type, d, com); }
#define RMAX_FN(n)
#define SELST_FN(n)
#define NAME_FN(n) API BOOL send_##n##_com(u8 amod, u8 file_no, const char *name, u8 len, u8 *com) { return name_send(S_##n, amod, file_no, name, len, com); }
#define B1_FN(n) API BOOL send_##n##_com(BOOL on) { return do_send(S_##n, 0, CM_ABS, on, 0, NULL, 0); }
#define B2_FN(n) API BOOL send_##n##_com(BOOL on, BOOL req_reply) { return req_reply ? do_send(S_##n, 0, CM_ABS, on, 0, NULL, 0) : 1; }
#define TREQ_FN(n) API BOOL send_##n##_com(int32_t type) { (void)type; return do_send(S_##n, 0, CM_ABS, 0, 0, NULL, 0); }
#define ALLCLR_FN(n)
#define LEVEL_FN(n)
#define CREQ_FN(n)
#define GATE_FN(n) API BOOL send_##n##_com(u8 amod, u8 phase, BOOL d, u8 *com) { (void)phase; return do_send(S_##n, amod, CM_ABS, d, 0, com, 0); }
#define HOLD_FN(n)
#define REQ8_FN(n) API BOOL send_##n##_com(u8 amod, u8 no, u8 *com) { (void)no; return do_send(S_##n, amod, CM_ABS, 0, 0, com, 0); }
#define EXEC_FN(n) API BOOL send_##n##_com(u8 amod, u8 file_no, u8 *com) { return exec_send(S_##n, amod, file_no, com); }
#define AUTO_FN(n) API BOOL send_##n##_com(u8 amod, u8 stat, u8 *com) { return auto_send(S_##n, amod, stat, com); }
#define AREQ_FN(n) API BOOL send_##n##_com(u8 amod, u8 *com) { return auto_req(amod, com); }
#define SEND_FN(shape, name, id) shape##_FN(name)
SENDS(SEND_FN)

API BOOL send_model_name_req_com_bridge(u8 *com) { return do_send(S_model_name_req_com_bridge, 0, CM_ABS, 0, 0, com, 0); }

/* ALL CLEAR of a matrix (slot s; into a buffer: s itself): a CM_CLEAR of each value its panel shows, the
 * linear matrix (slots rg..bg) and the hue and saturation of each phase (the 2 x 16 slots from hue) */
static BOOL all_clear(int s, int rg, int bg, int hue, u8 amod, u8 *com)
{
	int i;
	if (com)
		return do_send(s, amod, CM_ABS, 0, 0, com, 0);
	for (i = rg; i <= bg; i++)
		do_send(i, amod, CM_CLEAR, 0, 0, NULL, 0);
	for (i = hue; i < hue + 2 * PHASES; i++)
		do_send(i, amod, CM_CLEAR, 0, 0, NULL, 0);
	return 1;
}
API BOOL send_matrix_all_clear_com(BOOL all, BOOL gall)
{
	return all_clear(S_matrix_all_clear, S_matrix_RG, S_matrix_BG, S_matrix_hue, all ? gall ? ADR_BROADCAST : ADR_SEL_BROADCAST : 0, NULL);
}
API BOOL send_SD_matrix_all_clear_com(u8 amod, u8 *com) { return all_clear(S_SD_matrix_all_clear, S_SD_matrix_RG_G, S_SD_matrix_BG_G, S_SD_matrix_hue, amod, com); }
API BOOL send_OHB_matrix_all_clear_com(u8 amod, u8 *com) { return all_clear(S_OHB_matrix_all_clear, S_OHB_matrix_RG, S_OHB_matrix_BG, S_OHB_matrix_hue, amod, com); }

/* ---- format statuses: select_* keep the number per camera and type, the matching get_* return the
 * current camera's (the system status of MF and MFN is one); a CCU
 * offers the formats of names[] below for every type (get_num_of_* / get_*_name, permission
 * MF_PL_OK 0), each module is named "SLOT <type>". The versions are the kept values of the version
 * requests (init_system): multi format MFN_NEW_VER 2, return settings FCE_VER_1 1, 8 return slots.
 * A select (not into a buffer) answers the version request of its family for the current camera,
 * so the library reads the statuses again. ---- */
enum { F_RS_EXT, F_RS_EXT_OETF, F_RS_EXT_COLORSPACE, F_RS_EXT_SIGNALSOURCE, F_RS_EXT_LOOK, F_MF, F_MFN, F_BPU_MF, F_MF2,
	F_CCU_OETF, F_CCU_LOOK, F_CCU_COLORSPACE, F_CCU_SIGNALSOURCE, F_BPU_OETF, F_BPU_LOOK, F_BPU_COLORSPACE, F_BPU_SIGNALSOURCE, N_FAM };
static int32_t sel[MAX_CAM + 1][N_FAM][SEL_TYPES];	/* per camera */
/* the family that keeps (f, type): the system status is one, selected and read through the MF or MFN calls */
static int fam(int f, int32_t type) { return f == F_MF && type == 0 ? F_MFN : f; }
#define RS_SLOTS 8
enum { N_FORMAT, N_OETF, N_LOOK, N_COLORSPACE, N_SIGNALSOURCE };
static const char *const names[][4] = {
	{ "1080/59.94i", "1080/59.94P", "720/59.94P", "2160/59.94P" }, { "SDR", "HLG", "PQ" },
	{ "STANDARD", "LIVE" }, { "BT.709", "BT.2020" }, { "CAMERA", "EXTERNAL" } };
static const u8 name_count[] = { 4, 3, 2, 2, 2 };
static const u8 fam_names[N_FAM] = { N_FORMAT, N_OETF, N_COLORSPACE, N_SIGNALSOURCE, N_LOOK, N_FORMAT, N_FORMAT, N_FORMAT, N_FORMAT,
	N_OETF, N_LOOK, N_COLORSPACE, N_SIGNALSOURCE, N_OETF, N_LOOK, N_COLORSPACE, N_SIGNALSOURCE };
static char module_names[SEL_TYPES][12];

static int32_t kept_cur(int s);
static void answer_kept(int s, int c);
API int32_t get_cam_no(void);

static BOOL do_select(int f, int32_t type, int32_t num, u8 *com)
{
	u8 p[4] = { GROUP_SELECT, f, type, num };
	int ok = 1;
	if (type < 0 || type >= SEL_TYPES)
		return 0;
	pthread_mutex_lock(&mu);
	if (com)
		ok = append(com, p);
	else
		sel[cam_slot(cur_cam)][fam(f, type)][type] = num;
	pthread_mutex_unlock(&mu);
	if (!com)
		answer_kept(f <= F_RS_EXT_LOOK ? S_CCU_FC_Ext_version_req : f == F_BPU_MF || f >= F_BPU_OETF ? S_BPU_MF_version_req
			: S_CCU_MF_version_req, cam_slot(get_cam_no()));
	return ok;
}

static int32_t get_sel(int f, int32_t type)
{
	int32_t v;
	if (type < 0 || type >= SEL_TYPES)
		return 0;
	pthread_mutex_lock(&mu);
	v = sel[cam_slot(cur_cam)][fam(f, type)][type];
	pthread_mutex_unlock(&mu);
	return v;
}

static int32_t count_of(int f, int32_t type) { return type >= 0 && type < SEL_TYPES ? name_count[fam_names[f]] : 0; }
static const char *name_of(int f, int32_t type, int32_t num)
{
	return type >= 0 && type < SEL_TYPES && num >= 0 && num < name_count[fam_names[f]] ? names[fam_names[f]][num] : "";
}
static const char *module_of(int32_t type) { return type >= 0 && type < SEL_TYPES ? module_names[type] : ""; }

#define SELECT(fn, f) API BOOL fn(int32_t type, int32_t num, u8 *com) { return do_select(f, type, num, com); }
#define GET1(fn, f) API int32_t fn(int32_t type) { return get_sel(f, type); }
#define GET2(fn, f) API int32_t fn(int32_t type, int32_t sys_stat) { (void)sys_stat; return get_sel(f, type); }
#define NUM1(fn, f) API int32_t fn(int32_t type) { return count_of(f, type); }
#define NUM2(fn, f) API int32_t fn(int32_t type, int32_t sys_stat) { (void)sys_stat; return count_of(f, type); }
#define ZERO2(fn) API int32_t fn(int32_t a, int32_t b) { (void)a; (void)b; return 0; }
#define ZERO3(fn) API int32_t fn(int32_t a, int32_t b, int32_t c) { (void)a; (void)b; (void)c; return 0; }
#define MODULE(fn) API const char *fn(int32_t type) { return module_of(type); }
#define NAME2(fn, f) API const char *fn(int32_t type, int32_t num) { return name_of(f, type, num); }
#define NAME3(fn, f) API const char *fn(int32_t type, int32_t num, int32_t sys_stat) { (void)sys_stat; return name_of(f, type, num); }

NUM1(get_num_of_RSS_status, F_RS_EXT) GET1(get_RSS_status, F_RS_EXT) NAME2(get_RSS_status_name, F_RS_EXT) ZERO2(get_RSS_status_permission)
ZERO3(get_RSS_aspect_permission)
API int32_t get_CCU_FC_version(int32_t type) { (void)type; return kept_cur(S_CCU_FC_Ext_version_req); }
API int32_t get_CCU_FC_Ext_num_of_enb_slot(void) { return RS_SLOTS; }
NUM1(get_num_of_RS_Ext_status, F_RS_EXT) GET1(get_RS_Ext_status, F_RS_EXT) NAME2(get_RS_Ext_status_name, F_RS_EXT)
ZERO2(get_RS_Ext_status_permission) MODULE(get_RS_Ext_module_name) ZERO2(get_RS_Ext_status_permission_level)
GET1(get_CCU_rs_ext_slot_OETF_status, F_RS_EXT_OETF) GET1(get_CCU_rs_ext_slot_ColorSpace_status, F_RS_EXT_COLORSPACE)
GET1(get_CCU_rs_ext_slot_SignalSource_status, F_RS_EXT_SIGNALSOURCE) GET1(get_CCU_rs_ext_slot_Look_status, F_RS_EXT_LOOK)
NAME2(get_CCU_rs_ext_slot_OETF_status_name, F_RS_EXT_OETF) NAME2(get_CCU_rs_ext_slot_ColorSpace_status_name, F_RS_EXT_COLORSPACE)
NAME2(get_CCU_rs_ext_slot_SignalSource_status_name, F_RS_EXT_SIGNALSOURCE) NAME2(get_CCU_rs_ext_slot_Look_status_name, F_RS_EXT_LOOK)
NUM1(get_num_of_CCU_rs_ext_slot_OETF_status, F_RS_EXT_OETF) NUM1(get_num_of_CCU_rs_ext_slot_ColorSpace_status, F_RS_EXT_COLORSPACE)
NUM1(get_num_of_CCU_rs_ext_slot_SignalSource_status, F_RS_EXT_SIGNALSOURCE) NUM1(get_num_of_CCU_rs_ext_slot_Look_status, F_RS_EXT_LOOK)
SELECT(select_CCU_rs_ext_item_format, F_RS_EXT) SELECT(select_CCU_re_ext_slot_OETF_item, F_RS_EXT_OETF)
SELECT(select_CCU_re_ext_slot_ColorSpace_item, F_RS_EXT_COLORSPACE) SELECT(select_CCU_re_ext_slot_SignalSource_item, F_RS_EXT_SIGNALSOURCE)
SELECT(select_CCU_re_ext_slot_Look_item, F_RS_EXT_LOOK)
/* the matrix select status of a return (the return setting panel's send while no version is known) */
API BOOL send_matrix_select_stat_com(u8 amod, int8_t type, int32_t num, u8 *com) { (void)amod; return do_select(F_RS_EXT, type, num, com); }
MODULE(get_MF_module_name) MODULE(get_MFN_module_name) NUM2(get_num_of_MF_status, F_MF) NUM2(get_num_of_MFN_status, F_MFN)
GET2(get_MF_status, F_MF) GET2(get_MFN_status, F_MFN) NAME3(get_MF_status_name, F_MF) NAME3(get_MFN_status_name, F_MFN)
ZERO3(get_MF_status_permission) ZERO3(get_MFN_status_permission)
SELECT(select_mfm_item_format, F_MF) SELECT(select_mfmn_item_format, F_MFN)
API int32_t get_BPU_MF_version(void) { return kept_cur(S_BPU_MF_version_req); }
API int32_t get_BPU_MF_num_of_enb_slot(void) { return SEL_TYPES; }
GET1(get_BPU_MF_status, F_BPU_MF) NUM1(get_num_of_BPU_MF_status, F_BPU_MF)
ZERO2(get_BPU_MF_status_permission) NAME2(get_BPU_MF_status_name, F_BPU_MF) MODULE(get_BPU_MF_module_name)
SELECT(select_BPU_MF_item_format, F_BPU_MF)
GET2(get_MF2_status, F_MF2) NUM2(get_num_of_MF2_status, F_MF2) ZERO3(get_MF2_status_permission) NAME3(get_MF2_status_name, F_MF2)
MODULE(get_MF2_module_name) SELECT(select_MF2_item_format, F_MF2)
GET1(get_CCU_slot_OETF_status, F_CCU_OETF) NUM1(get_num_of_CCU_slot_OETF_status, F_CCU_OETF) NAME2(get_CCU_slot_OETF_status_name, F_CCU_OETF)
GET1(get_CCU_slot_Look_status, F_CCU_LOOK) NUM1(get_num_of_CCU_slot_Look_status, F_CCU_LOOK) NAME2(get_CCU_slot_Look_status_name, F_CCU_LOOK)
GET1(get_CCU_slot_ColorSpace_status, F_CCU_COLORSPACE) NUM1(get_num_of_CCU_slot_ColorSpace_status, F_CCU_COLORSPACE) NAME2(get_CCU_slot_ColorSpace_status_name, F_CCU_COLORSPACE)
GET1(get_CCU_slot_SignalSource_status, F_CCU_SIGNALSOURCE) NUM1(get_num_of_CCU_slot_SignalSource_status, F_CCU_SIGNALSOURCE) NAME2(get_CCU_slot_SignalSource_status_name, F_CCU_SIGNALSOURCE)
GET1(get_BPU_slot_OETF_status, F_BPU_OETF) NUM1(get_num_of_BPU_slot_OETF_status, F_BPU_OETF) NAME2(get_BPU_slot_OETF_status_name, F_BPU_OETF)
GET1(get_BPU_slot_Look_status, F_BPU_LOOK) NUM1(get_num_of_BPU_slot_Look_status, F_BPU_LOOK) NAME2(get_BPU_slot_Look_status_name, F_BPU_LOOK)
GET1(get_BPU_slot_ColorSpace_status, F_BPU_COLORSPACE) NUM1(get_num_of_BPU_slot_ColorSpace_status, F_BPU_COLORSPACE) NAME2(get_BPU_slot_ColorSpace_status_name, F_BPU_COLORSPACE)
GET1(get_BPU_slot_SignalSource_status, F_BPU_SIGNALSOURCE) NUM1(get_num_of_BPU_slot_SignalSource_status, F_BPU_SIGNALSOURCE) NAME2(get_BPU_slot_SignalSource_status_name, F_BPU_SIGNALSOURCE)
SELECT(select_CCU_slot_OETF_item, F_CCU_OETF) SELECT(select_CCU_slot_Look_item, F_CCU_LOOK)
SELECT(select_CCU_slot_ColorSpace_item, F_CCU_COLORSPACE) SELECT(select_CCU_slot_SignalSource_item, F_CCU_SIGNALSOURCE)
SELECT(select_BPU_slot_OETF_item, F_BPU_OETF) SELECT(select_BPU_slot_Look_item, F_BPU_LOOK)
SELECT(select_BPU_slot_ColorSpace_item, F_BPU_COLORSPACE) SELECT(select_BPU_slot_SignalSource_item, F_BPU_SIGNALSOURCE)

/* ---- start, settings, cameras ---- */
API BOOL check_install_key(const char *seed, const char *inskey) { (void)seed; (void)inskey; return 0; }	/* licence: always refused */
API BOOL init_winsock(void) { return 1; }
API void term_winsock(void) { }
API BOOL create_manage_s700p_apl_task(void) { return 1; }
API void initialize_thread_management(void) { }
API void finalize_thread_management(void) { }
API uint32_t t_file_trans(void *arg) { (void)arg; return 0; }	/* transfers finish at once: no task to run */
API uint32_t t_sendTextData(void *arg) { (void)arg; return 0; }

API void set_update_callback(UpdateCallBackCnaProc proc) { pthread_mutex_lock(&mu); update_proc = proc; pthread_mutex_unlock(&mu); }
API void set_capt_callback(CaptCallBackCnaProc proc) { pthread_mutex_lock(&mu); capt_proc = proc; pthread_mutex_unlock(&mu); }

static int32_t mcs_mode, bridge_mode, host_number, device_type, network_system_mode;
static uint64_t serial_no;
static char target_ip[64], master_ip[64], server_ip[64];
#define SET_INT(fn, var) API void fn(int32_t value) { pthread_mutex_lock(&mu); var = value; pthread_mutex_unlock(&mu); }
#define SET_STR(fn, var) API void fn(const char *value) { pthread_mutex_lock(&mu); var[0] = 0; if (value) strncat(var, value, sizeof var - 1); pthread_mutex_unlock(&mu); }
SET_INT(set_McsMode, mcs_mode) SET_INT(set_BridgeMode, bridge_mode) SET_INT(set_HostNumber, host_number)
SET_INT(set_DeviceType, device_type) SET_INT(set_NetworkSystemMode, network_system_mode)
SET_STR(set_TargetIp, target_ip) SET_STR(set_MasterIp, master_ip) SET_STR(set_ServerIpAddr, server_ip)
API void set_SerialNo(uint64_t value) { pthread_mutex_lock(&mu); serial_no = value; pthread_mutex_unlock(&mu); }

static int32_t select_cam(int32_t no)
{
	pthread_mutex_lock(&mu);
	cur_cam = no;
	pthread_mutex_unlock(&mu);
	return no;
}
API int32_t set_cam_no(int32_t no) { return select_cam(no); }
/* camera select, of a connected camera only: answered with hint -1 (wparam = the camera selected) */
API BOOL send_camsel_com(int32_t cam_no)
{
	struct note n;
	if (cam_slot(cam_no) == 0 || cam_no > cameras() || select_cam(cam_no) != cam_no)
		return 0;
	sys_note(&n, -1, 0);
	n.cam = cam_no;
	pthread_mutex_lock(&mu);
	hand(&n, 1, NULL, 0);
	return 1;
}
API int32_t get_cam_no(void) { int32_t c; pthread_mutex_lock(&mu); c = cur_cam; pthread_mutex_unlock(&mu); return c; }
/* a connected camera's CCU is there; its CHU while its head is powered on (bit 0x01 of the CMDID_CAMPWCTRL byte) */
API BOOL is_ccu_exist_syscam(int32_t cam_no) { return cam_slot(cam_no) && cam_no <= cameras(); }
API BOOL is_chu_exist_syscam(int32_t cam_no) { BOOL r; pthread_mutex_lock(&mu); r = is_ccu_exist_syscam(cam_no) && (val[cam_no][S_campw_ctrl_swreq] & 0x01); pthread_mutex_unlock(&mu); return r; }
API BOOL is_chu_exist(void) { return is_chu_exist_syscam(get_cam_no()); }
API BOOL is_ccu_exist(void) { return is_ccu_exist_syscam(get_cam_no()); }

/* commands of the camera protocol that the scene, snap and preset-matrix files carry (group,
 * address as SnapFile.ReadFromTable writes them): analog = Int16 value high byte first, mask =
 * value then mask. send_com and a file sent apply them like the stand-in's own commands. */
#define PHASE_ROW(g, a, id, k) { g, (a) + (k), (id) + (k), 0 }
#define PHASE_ROWS(g, a, id) PHASE_ROW(g, a, id, 0), PHASE_ROW(g, a, id, 1), PHASE_ROW(g, a, id, 2), PHASE_ROW(g, a, id, 3), \
	PHASE_ROW(g, a, id, 4), PHASE_ROW(g, a, id, 5), PHASE_ROW(g, a, id, 6), PHASE_ROW(g, a, id, 7), \
	PHASE_ROW(g, a, id, 8), PHASE_ROW(g, a, id, 9), PHASE_ROW(g, a, id, 10), PHASE_ROW(g, a, id, 11), \
	PHASE_ROW(g, a, id, 12), PHASE_ROW(g, a, id, 13), PHASE_ROW(g, a, id, 14), PHASE_ROW(g, a, id, 15)
static const struct real { u8 group, address; int16_t id; u8 mask; } reals[] = {
	{ 0x23, 0x40, CMDID_AUTOIRISAPLRATIO, 0 }, { 0x23, 0x4D, CMDID_AUTOIRISGAINP, 0 }, { 0x23, 0x50, CMDID_AUTOIRISLEVEL, 0 },
	{ 0x29, 0x0A, CMDID_AUTOIRISWINDOWPATTERN, 1 }, { 0x23, 0xC4, CMDID_AUTOKNEEPOINTLIMIT, 0 }, { 0x23, 0xC5, CMDID_AUTOKNEESLOPE, 0 },
	{ 0x23, 0xFB, CMDID_SOFTKNEERADIUS, 0 }, { 0x23, 0xAA, CMDID_BLACKR, 0 }, { 0x23, 0xAB, CMDID_BLACKG, 0 },
	{ 0x23, 0xAC, CMDID_BLACKB, 0 }, { 0x23, 0xA9, CMDID_BLACKMASTER, 0 }, { 0x23, 0x11, CMDID_BLACKGAMMAR, 0 },
	{ 0x23, 0x12, CMDID_BLACKGAMMAG, 0 }, { 0x23, 0x13, CMDID_BLACKGAMMAB, 0 }, { 0x23, 0x10, CMDID_BLACKGAMMAMASTER, 0 },
	{ 0x29, 0x18, CMDID_BLACKGAMMARGBRANGE, 1 }, { 0x23, 0x0E, CMDID_DETAILBLIMITER, 0 }, { 0x23, 0x9C, CMDID_DETAILCRISPENING, 0 },
	{ 0x23, 0x9F, CMDID_DETAILFREQUENCY, 0 }, { 0x23, 0x9E, CMDID_DETAILHVRATIO, 0 }, { 0x23, 0xAF, CMDID_DETAILKNEEAPERTURE, 0 },
	{ 0x23, 0x9B, CMDID_DETAILLEVEL, 0 }, { 0x23, 0xA0, CMDID_DETAILLEVELDEP, 0 }, { 0x23, 0x0C, CMDID_DETAILLIMITER, 0 },
	{ 0x23, 0x9D, CMDID_DETAILMIXRATIO, 0 }, { 0x23, 0x0D, CMDID_DETAILWLIMITER, 0 }, { 0x29, 0x04, CMDID_FILTERCC, 1 },
	{ 0x29, 0x03, CMDID_FILTERND, 1 }, { 0x23, 0x09, CMDID_FLARER, 0 }, { 0x23, 0x0A, CMDID_FLAREG, 0 },
	{ 0x23, 0x0B, CMDID_FLAREB, 0 }, { 0x23, 0x08, CMDID_FLAREMASTER, 0 }, { 0x29, 0x28, CMDID_FLICKERREDUCTIONAREA, 1 },
	{ 0x29, 0x2D, CMDID_FLICKERREDUCTIONAVERAGEMODE, 1 }, { 0x23, 0x24, CMDID_FLICKERREDUCTIONGAINMASTER, 0 }, { 0x23, 0x28, CMDID_FLICKERREDUCTIONOFFSETMASTER, 0 },
	{ 0x29, 0x36, CMDID_FLICKERREDUCTIONACM, 1 }, { 0x29, 0x35, CMDID_FLICKERREDUCTIONLIGHT, 1 }, { 0x29, 0x01, CMDID_GAINMASTER, 1 },
	{ 0x23, 0xF2, CMDID_GAINMASTERDB, 0 }, { 0x23, 0x1D, CMDID_GAMMAR, 0 }, { 0x23, 0x1E, CMDID_GAMMAG, 0 },
	{ 0x23, 0x1F, CMDID_GAMMAB, 0 }, { 0x23, 0x1C, CMDID_GAMMAMASTER, 0 }, { 0x29, 0x06, CMDID_GAMMASTEP, 1 },
	{ 0x29, 0x16, CMDID_GAMMATABLEHYPER, 1 }, { 0x29, 0x15, CMDID_GAMMATABLESPECIAL, 1 }, { 0x29, 0x14, CMDID_GAMMATABLESTANDARD, 1 },
	{ 0x29, 0x13, CMDID_GAMMATABLETYPE, 1 }, { 0x29, 0x17, CMDID_GAMMATABLEUSER, 1 }, { 0x23, 0x60, CMDID_IRIS, 0 },
	{ 0x23, 0x15, CMDID_KNEEPOINTR, 0 }, { 0x23, 0x16, CMDID_KNEEPOINTG, 0 }, { 0x23, 0x17, CMDID_KNEEPOINTB, 0 },
	{ 0x23, 0x14, CMDID_KNEEPOINTMASTER, 0 }, { 0x23, 0xAE, CMDID_KNEESAT, 0 }, { 0x23, 0x19, CMDID_KNEESLOPER, 0 },
	{ 0x23, 0x1A, CMDID_KNEESLOPEG, 0 }, { 0x23, 0x1B, CMDID_KNEESLOPEB, 0 }, { 0x23, 0x18, CMDID_KNEESLOPEMASTER, 0 },
	{ 0x23, 0xB7, CMDID_LOWKEYSATLEVEL, 0 }, { 0x29, 0x1D, CMDID_LOWKEYSATRANGE, 1 }, { 0x29, 0x0D, CMDID_MATRIXPRESETMATRIX, 1 },
	{ 0x23, 0xA6, CMDID_MATRIXBG, 0 }, { 0x23, 0xA4, CMDID_MATRIXBR, 0 }, { 0x23, 0xA8, CMDID_MATRIXGB, 0 },
	{ 0x23, 0xA3, CMDID_MATRIXGR, 0 }, { 0x23, 0xA7, CMDID_MATRIXRB, 0 }, { 0x23, 0xA5, CMDID_MATRIXRG, 0 },
	{ 0x43, 0x08, CMDID_MONOCOLORHUE, 0 }, { 0x43, 0x8C, CMDID_SDDETAILLIMITER, 0 }, { 0x43, 0xB0, CMDID_SDDETAILCOMB, 0 },
	{ 0x43, 0xDC, CMDID_SDDETAILCRISPENING, 0 }, { 0x43, 0xDE, CMDID_SDDETAILHVRATIO, 0 }, { 0x43, 0xDB, CMDID_SDDETAILLEVEL, 0 },
	{ 0x43, 0xE0, CMDID_SDDETAILLEVELDEPEND, 0 }, { 0x43, 0x9C, CMDID_SDGAMMAMASTER, 0 }, { 0x43, 0xA6, CMDID_SDMATRIXBG, 0 },
	{ 0x43, 0xA4, CMDID_SDMATRIXBR, 0 }, { 0x43, 0xA8, CMDID_SDMATRIXGB, 0 }, { 0x43, 0xA3, CMDID_SDMATRIXGR, 0 },
	{ 0x43, 0xA7, CMDID_SDMATRIXRB, 0 }, { 0x43, 0xA5, CMDID_SDMATRIXRG, 0 }, { 0x23, 0xA1, CMDID_SKINDETAIL1LEVEL, 0 },
	{ 0x23, 0x43, CMDID_SKINDETAIL1PHASE, 0 }, { 0x23, 0xA2, CMDID_SKINDETAIL1SATURATION, 0 }, { 0x23, 0x44, CMDID_SKINDETAIL1WIDTH, 0 },
	{ 0x23, 0xC7, CMDID_SKINDETAIL2LEVEL, 0 }, { 0x23, 0x54, CMDID_SKINDETAIL2PHASE, 0 }, { 0x23, 0xC8, CMDID_SKINDETAIL2SATURATION, 0 },
	{ 0x23, 0x55, CMDID_SKINDETAIL2WIDTH, 0 }, { 0x23, 0xC9, CMDID_SKINDETAIL3LEVEL, 0 }, { 0x23, 0x56, CMDID_SKINDETAIL3PHASE, 0 },
	{ 0x23, 0xCA, CMDID_SKINDETAIL3SATURATION, 0 }, { 0x23, 0x57, CMDID_SKINDETAIL3WIDTH, 0 }, { 0x23, 0x01, CMDID_WHITER, 0 },
	{ 0x23, 0x02, CMDID_WHITEG, 0 }, { 0x23, 0x03, CMDID_WHITEB, 0 }, { 0x23, 0x21, CMDID_WHITECLIPR, 0 },
	{ 0x23, 0x22, CMDID_WHITECLIPG, 0 }, { 0x23, 0x23, CMDID_WHITECLIPB, 0 }, { 0x23, 0x20, CMDID_WHITECLIPMASTER, 0 },
	{ 0x43, 0x09, CMDID_CCU_SATURATION, 0 }, { 0x23, 0xD2, CMDID_CHU_SATURATION, 0 }, { 0x43, 0xE2, CMDID_CROSSCOLORREDUCELEVEL, 0 },
	{ 0x43, 0xE3, CMDID_CROSSCOLORREDUCECORING, 0 }, { 0x43, 0x07, CMDID_MONOCOLORSATURATION, 0 }, { 0x43, 0x8D, CMDID_SDDETAILWLIMITER, 0 },
	{ 0x43, 0x8E, CMDID_SDDETAILBLIMITER, 0 }, { 0x43, 0xDF, CMDID_SDDETAILHFREQUENCY, 0 }, { 0x23, 0x41, CMDID_SHUTTERECSFREQUENCY, 0 },
	{ 0x29, 0x00, CMDID_SHUTTERSELECT, 1 }, { 0x29, 0x20, CMDID_SHUTTERSLSSELECT, 1 }, { 0x29, 0x08, CMDID_MICROPHONEGAINCHANNEL1SELECT, 1 },
	{ 0x29, 0x09, CMDID_MICROPHONEGAINCHANNEL2SELECT, 1 }, { 0x29, 0x2A, CMDID_NSLEVELMODE, 1 }, { 0x29, 0x33, CMDID_FLICKERREDUCTIONMODE, 1 },
	/* switch bytes (SWITCHES): value then mask, as SnapData(group, address, buff, mask) */
	{ 0x29, 0x81, CMDID_CHUFUNC01, 1 }, { 0x29, 0x82, CMDID_CHUFUNC02, 1 }, { 0x29, 0x83, CMDID_CHUFUNC03, 1 },
	{ 0x29, 0x84, CMDID_CHUFUNC04, 1 }, { 0x29, 0x87, CMDID_CHUFUNC05, 1 }, { 0x29, 0x89, CMDID_CHUFUNC06, 1 },
	{ 0x29, 0x8B, CMDID_CHUFUNC07, 1 }, { 0x29, 0x94, CMDID_CHUFUNC08, 1 }, { 0x29, 0x85, CMDID_CHUSYSTEMMODE00, 1 },
	{ 0x29, 0x8D, CMDID_SKINDETAILCH, 1 }, { 0x29, 0x90, CMDID_CHUMODE05, 1 }, { 0x29, 0x91, CMDID_CHUBCFORMATMODE, 1 },
	{ 0x29, 0x99, CMDID_CHUFLICKERREDUCE, 1 }, { 0x29, 0xA0, CMDID_CHUMODE00, 1 }, { 0x29, 0xA3, CMDID_CHUMODE03, 1 },
	{ 0x29, 0xA4, CMDID_CHUMODE04, 1 }, { 0x49, 0x12, CMDID_CCUFUNC01, 1 }, { 0x49, 0xC1, CMDID_CCUSDFUNC01, 1 },
	{ 0x49, 0xC2, CMDID_CCUSDFUNC02, 1 }, { 0x49, 0xC3, CMDID_CCUSDFUNC03, 1 }, { 0x49, 0xCB, CMDID_CCUSDFUNC07, 1 },
	/* matrix and SD matrix hue / saturation per phase (0x3D / 0x5D, addresses 0x00-0x0F / 0x10-0x1F) */
	PHASE_ROWS(0x3D, 0x00, CMDID_MATRIXHUE0), PHASE_ROWS(0x3D, 0x10, CMDID_MATRIXSATURATION0),
	PHASE_ROWS(0x5D, 0x00, CMDID_SDMATRIXHUE0), PHASE_ROWS(0x5D, 0x10, CMDID_SDMATRIXSATURATION0),
};
#define N_REALS (int)(sizeof reals / sizeof reals[0])

static int id_slot(int id)
{
	int s;
	for (s = 0; s < N_SLOTS; s++)	/* a phase slot answers the CommandId of phase 0 + its phase */
		if (cmds[s].id != NOID && cmds[s].id + (s - cmds[s].base) == id)
			return s;
	return -1;
}

/* applies one command to camera c (stand-in slot or real command); 0 when unknown. A switch
 * 0x21 / 0x41 (group, address, data: GetSnapCommand) sets the whole byte of the mask switch
 * 0x29 / 0x49 at its address. */
static int apply(int c, const u8 *p, struct note *n)
{
	int s = p[0] >= GROUP_BASE && p[0] != GROUP_SELECT ? (p[0] - GROUP_BASE) * 256 + p[1] : -1, i;
	int sw = p[0] == 0x21 || p[0] == 0x41;
	if (s >= 0 && s < N_SLOTS) {
		keep(s, c, decode(s, p, val[c][s]), n);
		return 1;
	}
	for (i = 0; i < N_REALS; i++)
		if (reals[i].group == (sw ? p[0] | 0x08 : p[0]) && reals[i].address == p[1] && (s = id_slot(reals[i].id)) >= 0) {
			keep(s, c, fit(cmds[s].kind, sw ? p[2] : reals[i].mask ? (val[c][s] & ~p[3]) | (p[2] & p[3]) : (int16_t)(p[2] << 8 | p[3])), n);
			return 1;
		}
	return 0;
}

/* free command send: applies each command of the buffer to the camera it is addressed to
 * (com[3] after a camera select; 97 / 98: every connected camera), else to the current camera */
API BOOL send_com(u8 *com)
{
	struct note n[(COM_BUF / 3 + 1) * MAX_CAM];
	int cnt = 0, c, to, len, k, last = cameras();
	const u8 *p, *end;
	if (!com)
		return 0;
	pthread_mutex_lock(&mu);
	to = addressed(com) ? com[3] : cam_slot(cur_cam);
	len = com[0] > COM_BUF ? COM_BUF : com[0];
	end = com + 1 + len;
	for (c = 0; c <= MAX_CAM; c++) {
		if ((to == ADR_SEL_BROADCAST || to == ADR_BROADCAST ? !c : c != cam_slot(to)) || c > last)
			continue;
		for (p = com + 1 + addressed(com); p < end && p + (k = com_len(p[0])) <= end; p += k) {
			if (apply(c, p, &n[cnt]))
				cnt++;
			else if (p[0] == GROUP_SELECT && p[1] < N_FAM && p[2] < SEL_TYPES)
				sel[c][fam(p[1], p[2])][p[2]] = p[3];
			else {	/* a command of another group: answered as it is */
				memset(&n[cnt], 0, sizeof n[cnt]);
				memcpy(n[cnt].b, p, k);
				n[cnt].hint = -1;
				n[cnt++].cam = c;
			}
		}
	}
	answer(n, cnt);
	return 1;
}

static u8 all_ctrl_com[COM_BUF + 1];
API BOOL set_all_ctrl_com(u8 *com)
{
	if (!com)
		return 0;
	pthread_mutex_lock(&mu);
	memcpy(all_ctrl_com, com, sizeof all_ctrl_com);
	pthread_mutex_unlock(&mu);
	return 1;
}

API int32_t get_com_len(u8 group) { return com_len(group); }

/* ---- system: panels, CCUs. The system has the panels (RCP) 1..96 and a CCU per camera
 * (CCU n is there while camera n is connected); panel n and CCU n start assigned to camera n when
 * it is connected at the start, else to none.
 * The list, range and status requests and every change answer through the update callback with
 * wparam 0, one answer per entry: CMDID_SYSCAMLIST (camera << 16 | connected << 8),
 * CMDID_PANELLIST (panel << 16 | 1 << 8 | camera assigned), CMDID_CCULIST (CCU << 16 |
 * there << 8 | camera assigned); camera 0 is none. ---- */
static uint16_t panel_assign[256], panel_backup[256], ccu_assign[256];
static BOOL syscam_non_multi;
static u8 all_list_pattern, applied_all_list;
static int32_t all_list[MAX_CAM + 1];

static void sys_note(struct note *n, int32_t hint, int32_t value)
{
	memset(n, 0, sizeof *n);
	n->hint = hint;
	n->value = value;
}

/* answers the entries first..last of a list (under the lock; unlocks) */
static void answer_list(int32_t hint, int first, int last)
{
	struct note n[MAX_CAM];
	int cnt = 0, i;
	for (i = first < 1 ? 1 : first; i <= last && i <= MAX_CAM; i++)
		sys_note(&n[cnt++], hint, i << 16 | (hint == CMDID_PANELLIST || i <= cameras()) << 8
			| (hint == CMDID_PANELLIST ? panel_assign[i] : hint == CMDID_CCULIST ? ccu_assign[i] : 0));
	answer(n, cnt);
}

static BOOL keep16(uint16_t *table, int32_t no, int32_t value)
{
	if (no < 0 || no >= 256)
		return 0;
	pthread_mutex_lock(&mu);
	table[no] = value;
	pthread_mutex_unlock(&mu);
	return 1;
}

/* keeps camera cam_no for entry no of an assignment table and answers the entry */
static BOOL assign(uint16_t *table, int32_t hint, int32_t no, int32_t cam_no)
{
	if (no < 1 || no > MAX_CAM || cam_no < 0 || cam_no > MAX_CAM)
		return 0;
	pthread_mutex_lock(&mu);
	table[no] = cam_no;
	answer_list(hint, no, no);
	return 1;
}

static BOOL reset_all(uint16_t *table, int32_t hint)
{
	pthread_mutex_lock(&mu);
	memset(table, 0, 256 * sizeof *table);
	answer_list(hint, 1, MAX_CAM);
	return 1;
}

static BOOL list(int32_t hint, int first, int last) { pthread_mutex_lock(&mu); answer_list(hint, first, last); return 1; }
API BOOL panel_self_sgl_gp_request(void) { return 1; }
API BOOL syscam_range_request(BOOL non_multi) { syscam_non_multi = non_multi; return list(CMDID_SYSCAMLIST, 1, MAX_CAM); }
API BOOL panel_range_request(void) { return list(CMDID_PANELLIST, 1, MAX_CAM); }
API BOOL _syscam_status_request(int32_t cam_no, u8 *com) { return cam_no >= 0 && (com || list(CMDID_SYSCAMLIST, cam_no, cam_no)); }
API BOOL syscam_all_list_request(void) { return list(CMDID_SYSCAMLIST, 1, MAX_CAM); }
API BOOL _panel_status_request(int32_t pnl_no, u8 *com) { return pnl_no >= 0 && (com || list(CMDID_PANELLIST, pnl_no, pnl_no)); }
API BOOL panel_all_list_request(void) { return list(CMDID_PANELLIST, 1, MAX_CAM); }
API BOOL set_panel_assign_backup_table(uint16_t pnl_no, uint16_t cam_no) { return keep16(panel_backup, pnl_no, cam_no); }
API BOOL panel_assign_chg_request(int32_t pnl_no, int32_t cam_no) { return assign(panel_assign, CMDID_PANELLIST, pnl_no, cam_no); }
API BOOL pnl_gp_assign_reset_request(int32_t pnl_no) { return assign(panel_assign, CMDID_PANELLIST, pnl_no, 0); }
API BOOL pnl_gp_assign_reset_all_request(void) { return reset_all(panel_assign, CMDID_PANELLIST); }
API BOOL ccu_all_list_request(void) { return list(CMDID_CCULIST, 1, MAX_CAM); }
API BOOL ccu_assign_chg_request(int32_t ccu_no, int32_t cam_no) { return assign(ccu_assign, CMDID_CCULIST, ccu_no, cam_no); }
API BOOL ccu_assign_reset_all_request(void) { return reset_all(ccu_assign, CMDID_CCULIST); }
API BOOL set_all_list(u8 pattern, u8 max_cam_no, int32_t *list)
{
	int i;
	pthread_mutex_lock(&mu);
	all_list_pattern = pattern;
	memset(all_list, 0, sizeof all_list);
	for (i = 0; list && i <= max_cam_no && i <= MAX_CAM; i++)
		all_list[i] = list[i];
	pthread_mutex_unlock(&mu);
	return 1;
}
API void apply_all_list(u8 pattern) { pthread_mutex_lock(&mu); applied_all_list = pattern; pthread_mutex_unlock(&mu); }

/* an SR Live metadata file has the layout of one that the stand-in sends to the PC from a camera (camera_file): a
 * whole number of 4-byte commands, at least one, each a command of the camera protocol that the camera keeps
 * (reals[]). The path comes as the ANSI characters of a char[], which the marshaller need not end with a 0: the
 * file is the longest beginning of them that names a regular file */
API BOOL check_sr_live_metadata_file_format(const char *file_path)
{
	char path[4096];
	struct stat st;
	FILE *f = NULL;
	u8 p[4];
	size_t len, r = 0;
	int i, ok = 1, n = 0;
	for (len = file_path ? strnlen(file_path, sizeof path - 1) : 0; len > 0 && !f; len--) {
		memcpy(path, file_path, len);
		path[len] = 0;
		if (stat(path, &st) == 0 && S_ISREG(st.st_mode))
			f = fopen(path, "rb");
	}
	if (!f)
		return 0;
	while (ok && (r = fread(p, 1, sizeof p, f)) == sizeof p) {
		for (i = 0; i < N_REALS && !(reals[i].group == p[0] && reals[i].address == p[1]); i++)
			;
		ok = i < N_REALS;
		n++;
	}
	fclose(f);
	return ok && r == 0 && n > 0;
}

/* ---- text data (bars characters; the file names that name_send keeps): kept per (camera, kind, row),
 * read for the current camera. A row sent holds printable ASCII only (0x20..0x7E, as the bars character
 * panel checks): a row with any other character is refused and nothing is kept. A row of the CCU bars characters kept answers
 * CMDID_BARSCHARACTERREQ (lparam = the row), as a request of that row does. ---- */
#define CP_KIND_CCU_CBARS 0x40
static struct { int32_t kind; u8 cam, row, used; char text[TEXT_LEN + 1]; } texts[TEXT_ROWS];
static int32_t text_kind;

API int32_t set_kind_of_text_data(int32_t kind) { pthread_mutex_lock(&mu); text_kind = kind; pthread_mutex_unlock(&mu); return kind; }
/* keeps data as the text (kind, row) of camera cam, in its place or a free one; -1 when none is free (under the lock) */
static int put_text(int cam, int32_t kind, u8 row, const char *data)
{
	int i, free_i = -1;
	for (i = 0; i < TEXT_ROWS; i++) {
		if (texts[i].used && texts[i].cam == cam && texts[i].kind == kind && texts[i].row == row)
			break;
		if (!texts[i].used && free_i < 0)
			free_i = i;
	}
	if (i == TEXT_ROWS)
		i = free_i;
	if (i >= 0) {
		texts[i].used = 1;
		texts[i].cam = cam;
		texts[i].kind = kind;
		texts[i].row = row;
		texts[i].text[0] = 0;
		if (data)
			strncat(texts[i].text, data, TEXT_LEN);
	}
	return i;
}

API BOOL send_text_data(int32_t func, int32_t kind, u8 row, u8 column, const char *data)
{
	struct note n;
	int i, cam;
	const char *p;
	(void)func; (void)column;
	for (p = data; p && *p; p++)
		if (*p < 0x20 || *p > 0x7E)
			return 0;
	pthread_mutex_lock(&mu);
	cam = cam_slot(cur_cam);
	i = put_text(cam, kind, row, data);
	if (i >= 0 && kind == CP_KIND_CCU_CBARS) {
		sys_note(&n, CMDID_BARSCHARACTERREQ, row);
		n.cam = cam;
		answer(&n, 1);
	} else
		pthread_mutex_unlock(&mu);
	return i >= 0;
}
API int32_t get_text_data(int32_t kind, u8 row, char *strdata)
{
	int i, len = 0;
	pthread_mutex_lock(&mu);
	for (i = 0; i < TEXT_ROWS; i++)
		if (texts[i].used && texts[i].cam == cam_slot(cur_cam) && texts[i].kind == kind && texts[i].row == row) {
			len = strlen(texts[i].text);
			if (strdata)
				memcpy(strdata, texts[i].text, len + 1);
			break;
		}
	pthread_mutex_unlock(&mu);
	return len;
}

/* ---- system management: the diagnosis and identity of each camera's units (CHU 0, CCU 1,
 * BPU 2), the camera/head number interlock, and the values the system starts with.
 * Diagnosis: every board of every unit is OK (DiagnosisStatus DIAG_OK 0) unless the setting
 * CNALIB_DIAGNOSIS sets it, read at each request: entries "camera:unit:board:status" separated by
 * commas (unit chu, ccu or bpu; status ok, ng, unknown, all_req, req, care, warning or still; an
 * optional fifth field is the board's detail bits, 0 unless given), e.g. CNALIB_DIAGNOSIS=2:ccu:5:warning
 * or 1:chu:72:ng:0x10. A diagnosis or identity request addressed to one camera (1..96) is answered by
 * it, any other by every connected camera. A diagnosis request (plain or plus) answers, for each camera
 * it reaches (the BPU request: each camera with a BPU), the unit's diagnosis CommandId once per board with lparam =
 * board << 16 | status << 8 | detail: board 0 (ALL) first, OK when no board is set otherwise, else
 * the status of the first board set otherwise; then each board set. The model name, serial number,
 * software version and operation hours requests answer CMDID_MODELNAMEREQ, CMDID_SYSTEMSERNOREQ,
 * CMDID_SYSTEMSOFTVERREQ and CMDID_OPERATIONHOURSREQ once per unit of the camera (CHU, CCU, and the
 * BPU of a camera CNALIB_BPU names; the CHU hours request the CHU only) with lparam = unit << 24 |
 * value: nothing ever sets them here, so each value is 0. The separate camera form request answers
 * 1 for a camera with a BPU, else 0 (also from a command buffer: it keeps that value). The camera
 * number requests of CCU and CHU answer the camera's own number (camera 0, none selected: 0). The
 * optical and reflection level requests of CHU, CCU and BPU answer each camera's level from the setting
 * CNALIB_LEVELS (level_req), 0 unless it gives one. A camera whose head is off has no CHU: the CHU's diagnosis,
 * part of the identity, levels and camera number go unanswered (no_chu); its CCU and BPU answer. ---- */
enum { U_CHU, U_CCU, U_BPU, N_UNITS };
#define BOARDS 256			/* DIAGNOSIS_MAX_BOARD_NUM */
#define DIAG_SETS 16
#define BARS_ROWS 20			/* BARS_CHAR_MAX_ROW */
struct diag_set { int cam, unit, board, status, detail; };

/* the cameras with a BPU: CNALIB_BPU, camera numbers separated by commas (read at each use) */
static int has_bpu(int c)
{
	const char *p = getenv("CNALIB_BPU");
	char *end;
	long n;
	while (p && *p) {
		n = strtol(p, &end, 10);
		if (end == p)
			p++;
		else if (n == c)
			return c > 0;
		else
			p = end;
	}
	return 0;
}

/* the cameras that a send with amod reaches, as do_send (under the lock) */
static int reached(int amod, int *cams)
{
	int n = 0, c, last = cameras();
	if (amod == ADR_SEL_BROADCAST || amod == ADR_BROADCAST) {
		for (c = 1; c <= last; c++)
			cams[n++] = c;
	} else if ((c = amod >= 1 && amod <= MAX_CAM ? amod : cam_slot(cur_cam)) <= last)
		cams[n++] = c;
	return n;
}

/* a diagnosis or identity request is answered by the camera it addresses (1..96), else by every connected camera */
static int system_amod(int amod) { return amod >= 1 && amod <= MAX_CAM ? amod : ADR_BROADCAST; }

static int diag_setting(struct diag_set *set)
{
	static const char *const units[N_UNITS] = { "chu", "ccu", "bpu" };
	static const char *const statuses[] = { "ok", "ng", "unknown", "all_req", "req", "care", "warning", "still" };
	const char *env = getenv("CNALIB_DIAGNOSIS");
	char buf[512], unit[8], status[16], *tok, *save = NULL;
	int n = 0, i;
	struct diag_set d;
	buf[0] = 0;
	if (env)
		strncat(buf, env, sizeof buf - 1);
	for (tok = strtok_r(buf, ",", &save); tok && n < DIAG_SETS; tok = strtok_r(NULL, ",", &save)) {
		d.detail = 0;
		if (sscanf(tok, " %d:%7[a-z]:%d:%15[a-z_]:%i", &d.cam, unit, &d.board, status, &d.detail) < 4)
			continue;
		d.unit = d.status = -1;
		for (i = 0; i < N_UNITS; i++)
			if (!strcmp(unit, units[i]))
				d.unit = i;
		for (i = 0; i < (int)(sizeof statuses / sizeof statuses[0]); i++)
			if (!strcmp(status, statuses[i]))
				d.status = i;
		if (d.unit >= 0 && d.status >= 0 && d.board > 0 && d.board < BOARDS)
			set[n++] = d;
	}
	return n;
}

static BOOL diagnosis(int unit, int slot, u8 amod, u8 *com)
{
	static const int32_t ids[N_UNITS] = { CMDID_CHUDIAGNOSISREQ, CMDID_CCUDIAGNOSISREQ, CMDID_BPUDIAGNOSISREQ };
	struct diag_set set[DIAG_SETS];
	struct note n[(MAX_CAM + 1) * (DIAG_SETS + 1)];
	int cams[MAX_CAM + 1], ncam, nset, cnt = 0, i, k, all;
	if (com)
		return do_send(slot, amod, CM_ABS, 0, 0, com, 0);
	nset = diag_setting(set);
	pthread_mutex_lock(&mu);
	ncam = reached(system_amod(amod), cams);
	for (i = 0; i < ncam; i++) {
		if ((unit == U_BPU && !has_bpu(cams[i])) || (unit == U_CHU && no_chu(-1, cams[i])))
			continue;
		all = cnt++;
		sys_note(&n[all], ids[unit], 0);
		n[all].cam = cams[i];
		for (k = 0; k < nset; k++)
			if (set[k].cam == cams[i] && set[k].unit == unit) {
				if (set[k].status != 0 && n[all].value == 0)
					n[all].value = set[k].status << 8;
				sys_note(&n[cnt], ids[unit], set[k].board << 16 | set[k].status << 8 | (set[k].detail & 0xFF));
				n[cnt++].cam = cams[i];
			}
	}
	answer(n, cnt);
	return 1;
}

/* answers hint for the first units units of each camera reached (CHU unless its head is off, then CCU;
 * and its BPU when units is 2 and the camera has one) */
static BOOL identity(int32_t hint, int units, int slot, u8 amod, u8 *com)
{
	struct note n[(MAX_CAM + 1) * N_UNITS];
	int cams[MAX_CAM + 1], ncam, cnt = 0, i, u;
	if (com)
		return do_send(slot, amod, CM_ABS, 0, 0, com, 0);
	pthread_mutex_lock(&mu);
	ncam = reached(system_amod(amod), cams);
	for (i = 0; i < ncam; i++)
		for (u = no_chu(-1, cams[i]); u < (units == 2 && has_bpu(cams[i]) ? N_UNITS : units); u++) {
			sys_note(&n[cnt], hint, u << 24);
			n[cnt++].cam = cams[i];
		}
	answer(n, cnt);
	return 1;
}

API BOOL send_chu_diagnosis_req_com(u8 amod, u8 *com) { return diagnosis(U_CHU, S_chu_diagnosis_req, amod, com); }
API BOOL send_chu_diagnosis_plus_req_com(u8 amod, u8 *com) { return diagnosis(U_CHU, S_chu_diagnosis_plus_req, amod, com); }
API BOOL send_ccu_diagnosis_req_com(u8 amod, u8 *com) { return diagnosis(U_CCU, S_ccu_diagnosis_req, amod, com); }
API BOOL send_ccu_diagnosis_plus_req_com(u8 amod, u8 *com) { return diagnosis(U_CCU, S_ccu_diagnosis_plus_req, amod, com); }
API BOOL send_bpu_diagnosis_req_com(u8 amod, u8 *com) { return diagnosis(U_BPU, S_bpu_diagnosis_req, amod, com); }
API BOOL send_model_name_req_com(u8 amod, u8 *com) { return identity(CMDID_MODELNAMEREQ, 2, S_model_name_req, amod, com); }
API BOOL send_system_serno_req_com(u8 amod, int32_t dst, u8 *com) { (void)dst; return identity(CMDID_SYSTEMSERNOREQ, 2, S_system_serno_req, amod, com); }
API BOOL send_system_softver_req_com(u8 amod, int32_t dst, u8 *com) { (void)dst; return identity(CMDID_SYSTEMSOFTVERREQ, 2, S_system_softver_req, amod, com); }
API BOOL send_op_hour_req_com(u8 amod, int32_t dst, u8 *com) { (void)dst; return identity(CMDID_OPERATIONHOURSREQ, 2, S_op_hour_req, amod, com); }
API BOOL send_chu_op_hour_req_com(u8 amod, u8 *com) { return identity(CMDID_OPERATIONHOURSREQ, 1, S_chu_op_hour_req, amod, com); }

/* an optical or reflection level request (slot s) of unit ("chu", "ccu", "bpu") and kind ("optical",
 * "reflection"): each camera's level is the value that the setting CNALIB_LEVELS gives it, read at each
 * request (entries "camera:unit:kind:value" separated by commas, e.g. 2:chu:optical:-120; none: 0); the
 * request then answers it as any request answers its kept value */
static BOOL level_req(int s, const char *unit, const char *kind, u8 amod, u8 *com)
{
	const char *env = getenv("CNALIB_LEVELS");
	char buf[512], u[8], k[16], *tok, *save = NULL;
	int32_t level[MAX_CAM + 1] = { 0 };
	int c, v;
	buf[0] = 0;
	if (env)
		strncat(buf, env, sizeof buf - 1);
	for (tok = strtok_r(buf, ",", &save); tok; tok = strtok_r(NULL, ",", &save))
		if (sscanf(tok, " %d:%7[a-z]:%15[a-z]:%i", &c, u, k, &v) == 4 && cam_slot(c) && !strcmp(u, unit) && !strcmp(k, kind))
			level[c] = v;
	pthread_mutex_lock(&mu);
	for (c = 0; c <= MAX_CAM; c++)
		val[c][s] = level[c];
	pthread_mutex_unlock(&mu);
	return do_send(s, amod, CM_ABS, 0, 0, com, 0);
}
API BOOL send_chu_optical_level_req_com(u8 amod, u8 *com) { return level_req(S_chu_optical_level_req, "chu", "optical", amod, com); }
API BOOL send_ccu_optical_level_req_com(u8 amod, u8 *com) { return level_req(S_ccu_optical_level_req, "ccu", "optical", amod, com); }
API BOOL send_bpu_sent_optical_level_req_com(u8 amod, u8 *com) { return level_req(S_bpu_sent_optical_level_req, "bpu", "optical", amod, com); }
API BOOL send_bpu_rcv_optical_level_req_com(u8 amod, u8 *com) { return level_req(S_bpu_rcv_optical_level_req, "bpu", "optical", amod, com); }
API BOOL send_chu_reflection_level_req_com(u8 amod, u8 *com) { return level_req(S_chu_reflection_level_req, "chu", "reflection", amod, com); }
API BOOL send_ccu_reflection_level_req_com(u8 amod, u8 *com) { return level_req(S_ccu_reflection_level_req, "ccu", "reflection", amod, com); }
API BOOL send_bpu_ccu_reflection_level_req_com(u8 amod, u8 *com) { return level_req(S_bpu_ccu_reflection_level_req, "bpu", "reflection", amod, com); }
API BOOL send_bpu_chu_reflection_level_req_com(u8 amod, u8 *com) { return level_req(S_bpu_chu_reflection_level_req, "bpu", "reflection", amod, com); }

/* the separate camera form: 1 for a camera with a BPU, kept so that a buffer sent later answers it too */
API BOOL send_separate_camera_form_req_com(u8 amod, u8 *com)
{
	int c, s = S_separate_camera_form_req;
	pthread_mutex_lock(&mu);
	for (c = 0; c <= MAX_CAM; c++)
		val[c][s] = has_bpu(c);
	pthread_mutex_unlock(&mu);
	return do_send(s, amod, CM_ABS, 0, 0, com, 0);
}

/* the camera/head number interlock is a setting of the system: kept as camera 0's and answered
 * with wparam 0; CM_REL inverts it (the panel toggles it so), CM_CLEAR clears it */
API BOOL send_cam_head_num_interlock_com(u8 amod, u8 cmod, BOOL on, u8 *com)
{
	struct note n;
	int s = S_cam_head_num_interlock;
	if (com)
		return do_send(s, amod, cmod, on, 0, com, 0);
	pthread_mutex_lock(&mu);
	keep(s, 0, cmod == CM_REL ? !val[0][s] : cmod == CM_CLEAR ? 0 : on != 0, &n);
	answer(&n, 1);
	return 1;
}

/* the kept value of slot s for the current camera */
static int32_t kept_cur(int s)
{
	int32_t v;
	pthread_mutex_lock(&mu);
	v = val[cam_slot(cur_cam)][s];
	pthread_mutex_unlock(&mu);
	return v;
}

/* answers the kept value of slot s for camera c */
static void answer_kept(int s, int c)
{
	struct note n;
	pthread_mutex_lock(&mu);
	keep(s, c, val[c][s], &n);
	answer(&n, 1);
}

/* what the system starts with: the bars character size of a CCU (20 rows of TEXT_LEN characters),
 * the multi-format version MFN_NEW_VER 2 of CCU and BPU, the return setting version FCE_VER_1 1,
 * the largest steps of each return's aspect (3 kinds: squeeze, crop, letter box) and letter box
 * (4: 16:9 .. 12:9), panel n and CCU n assigned to camera n when connected (else none), camera n's CCU
 * and CHU numbered n, its power on (bit 0x01 of the CMDID_CAMPWCTRL byte),
 * the module names; each camera's file slots: 32 scene, preset matrix, converter and SR Live metadata files
 * (SL_MAX_SCENE_COUNT, the panels' 32 buttons, CONVERTER_ / SR_LIVE_METADATA_FILE_MAX_COUNT), 17 lens files,
 * 5 user gamma and 5 HDR user gamma files (the library's ..._FILE_MAX_COUNT) */
__attribute__((constructor)) static void init_system(void)
{
	int c, t, last = cameras();
	for (c = 0; c <= MAX_CAM; c++) {
		val[c][S_bars_character_size_req] = BARS_ROWS << 8 | TEXT_LEN;
		for (t = 0; t < RETURNS; t++) {
			val[c][S_matrix_aspect_max + t] = 3;
			val[c][S_matrix_letterbox_max + t] = 4;
		}
		val[c][S_CCU_MF_version_req] = val[c][S_BPU_MF_version_req] = 2;
		val[c][S_CCU_FC_Ext_version_req] = 1;
		val[c][S_ccu_camera_number_swreq] = val[c][S_chu_camera_number_swreq] = c;
		val[c][S_scene_file_no] = val[c][S_preset_matrix_file_no] = val[c][S_converter_file_no] = val[c][S_sr_live_metadata_file_no] = 32;
		val[c][S_lens_file_no] = 17;
		val[c][S_user_gamma_file_no] = val[c][S_hdr_user_gamma_file_no] = 5;
		val[c][S_campw_ctrl_swreq] = 0x01;
		panel_assign[c] = ccu_assign[c] = c <= last ? c : 0;
	}
	for (c = 0; c < SEL_TYPES; c++)
		snprintf(module_names[c], sizeof module_names[c], "SLOT %d", c);
}

/* ---- file transfer: finishes at once. A file sent is kept per (kind, no, obj_no); a receive
 * of the same (kind, no, obj_no) gets the data of the last send. A camera (obj_no 1..96) takes the
 * 4-byte commands of a file sent to it as sent commands; a receive from a camera that holds no such
 * file gets its kept values of the real commands (reals[]). Status = Cnalib.FileTransStatus:
 * FTS_IDLE 0 (no transfer), FTS_SUCCEEDED_SEND 5, FTS_RECEIVED 11, FTS_FAILED_RECEIVE 12 (nothing
 * was sent under that name), FTS_SUCCEEDED_CNU 17 / FTS_FAILED_CNU 18 when cnu_trans. ---- */
enum { FTS_IDLE = 0, FTS_SUCCEEDED_SEND = 5, FTS_RECEIVED = 11, FTS_FAILED_RECEIVE = 12, FTS_SUCCEEDED_CNU = 17, FTS_FAILED_CNU = 18 };
struct file { u8 kind, obj_no; uint32_t no, size; uint16_t ext; u8 *data; struct file *next; };
static struct file *files;
static struct { int32_t status; uint32_t size; uint16_t ext; u8 *data; u8 read; } ft[FT_SLOTS];

static struct file *find_file(u8 kind, uint32_t no, u8 obj_no)
{
	struct file *f;
	for (f = files; f; f = f->next)
		if ((f->kind & 0x1F) == (kind & 0x1F) && f->no == no && f->obj_no == obj_no)	/* the kind less its 0xA0 flags */
			return f;
	return NULL;
}

/* takes a free transfer slot holding a copy of size bytes of p (zeros when p is NULL); a slot whose
 * data has been read back (get_ft_receive_data) is free, its status and data kept till then */
static int32_t new_transfer(int32_t status, uint32_t size, uint16_t ext, const u8 *p)
{
	int i;
	u8 *data = malloc(size ? size : 1);
	if (!data)
		return -1;
	if (p)
		memcpy(data, p, size);
	else
		memset(data, 0, size);
	for (i = 0; i < FT_SLOTS && ft[i].status != FTS_IDLE && !ft[i].read; i++)
		;
	if (i == FT_SLOTS) {
		free(data);
		return -1;
	}
	free(ft[i].data);
	ft[i].read = 0;
	ft[i].status = status;
	ft[i].size = size;
	ft[i].ext = ext;
	ft[i].data = data;
	return i;
}

/* a file read from a camera that holds none under that name: the camera's kept values of the
 * real commands, 4 bytes each; -1 when it keeps none */
static int32_t camera_file(int c)
{
	u8 buf[N_REALS * 4];
	uint32_t size = 0;
	int i, s;
	for (i = 0; i < N_REALS; i++)
		if ((s = id_slot(reals[i].id)) >= 0 && has[c][s]) {
			buf[size] = reals[i].group;
			buf[size + 1] = reals[i].address;
			buf[size + 2] = reals[i].mask ? val[c][s] & 0xFF : (val[c][s] >> 8) & 0xFF;
			buf[size + 3] = reals[i].mask ? 0xFF : val[c][s] & 0xFF;
			size += 4;
		}
	return size ? new_transfer(FTS_RECEIVED, size, 0, buf) : -1;
}

API int32_t request_file_send(u8 kind, uint32_t no, u8 obj_name, u8 obj_no, uint32_t size, uint32_t cksum, uint16_t ext_target, u8 *p, BOOL cnu_trans)
{
	struct file *f;
	int32_t i;
	(void)obj_name; (void)cksum;
	pthread_mutex_lock(&mu);
	i = new_transfer(cnu_trans ? FTS_SUCCEEDED_CNU : FTS_SUCCEEDED_SEND, size, ext_target, p);
	f = i < 0 ? NULL : find_file(kind, no, obj_no);
	if (i >= 0 && !f && (f = calloc(1, sizeof *f)) != NULL) {
		f->kind = kind;
		f->no = no;
		f->obj_no = obj_no;
		f->next = files;
		files = f;
	}
	if (f) {
		u8 *data = malloc(size ? size : 1);
		if (data) {
			memcpy(data, ft[i].data, size);
			free(f->data);
			f->data = data;
			f->size = size;
			f->ext = ext_target;
		}
	}
	/* the camera takes the commands of the file as it would take them sent; a file slot it fills is there, and
	 * answers that file's status as its request (and a store) does */
	if (i >= 0 && !cnu_trans && cam_slot(obj_no)) {
		struct note *n = malloc((size / 4 + 1) * sizeof *n);
		int cnt = 0;
		uint32_t k;
		for (k = 0; n && k + 4 <= size; k += 4)
			if (apply(obj_no, ft[i].data + k, &n[cnt]))
				cnt++;
		for (k = 0; k < N_FKS; k++)
			if (fks[k].file && fks[k].file == (kind & 0x1F) && no >= 1 && no <= 32) {
				there[obj_no][k] |= 1u << (no - 1);
				if (n)
					keep(fks[k].request, obj_no, no, &n[cnt++]);
			}
		answer(n, cnt);
		free(n);
		return i;
	}
	pthread_mutex_unlock(&mu);
	return i;
}

API int32_t request_file_receive(u8 kind, uint32_t no, u8 obj_name, u8 obj_no, uint32_t size, uint32_t cksum, uint16_t ext_target, u8 *p, BOOL cnu_trans)
{
	struct file *f;
	int32_t i;
	(void)obj_name; (void)size; (void)cksum; (void)ext_target; (void)p;
	pthread_mutex_lock(&mu);
	f = find_file(kind, no, obj_no);
	if (f)
		i = new_transfer(cnu_trans ? FTS_SUCCEEDED_CNU : FTS_RECEIVED, f->size, f->ext, f->data);
	else if (!cnu_trans && cam_slot(obj_no) && (i = camera_file(obj_no)) >= 0)
		;
	else
		i = new_transfer(cnu_trans ? FTS_FAILED_CNU : FTS_FAILED_RECEIVE, 0, 0, NULL);
	pthread_mutex_unlock(&mu);
	return i;
}

static int used(int32_t index) { return index >= 0 && index < FT_SLOTS && ft[index].status != FTS_IDLE; }

API BOOL release_file_trans(int32_t index)
{
	BOOL r;
	pthread_mutex_lock(&mu);
	r = used(index);
	if (r) {
		free(ft[index].data);
		memset(&ft[index], 0, sizeof ft[index]);
	}
	pthread_mutex_unlock(&mu);
	return r;
}
API int32_t check_file_trans(int32_t index) { int32_t s; pthread_mutex_lock(&mu); s = used(index) ? ft[index].status : FTS_IDLE; pthread_mutex_unlock(&mu); return s; }
API int32_t get_ft_percentage(int32_t index) { int32_t r; pthread_mutex_lock(&mu); r = used(index) ? 100 : -1; pthread_mutex_unlock(&mu); return r; }
API uint32_t get_ft_data_size(int32_t index) { uint32_t r; pthread_mutex_lock(&mu); r = used(index) ? ft[index].size : 0; pthread_mutex_unlock(&mu); return r; }
API uint16_t get_ext_target_code(int32_t index, u8 *com) { uint16_t r; (void)com; pthread_mutex_lock(&mu); r = used(index) ? ft[index].ext : 0; pthread_mutex_unlock(&mu); return r; }
API BOOL get_ft_receive_data(int32_t index, u8 *buf)
{
	BOOL r;
	pthread_mutex_lock(&mu);
	r = used(index) && buf && ft[index].status != FTS_FAILED_RECEIVE && ft[index].status != FTS_FAILED_CNU;
	if (r) {
		memcpy(buf, ft[index].data, ft[index].size);
		ft[index].read = 1;
	}
	pthread_mutex_unlock(&mu);
	return r;
}
