/*
 * Stand-in for the Windows COM runtime's class activation (ole32.dll), which Linux lacks.
 * Mono calls CoCreateInstance here when a caller writes new IconEditorAx(); the stand-in control
 * registers its class factory through CoRegisterClassObject. It also makes the native
 * pass-through connection point that the stand-in control hands to the event provider, so that
 * the provider holds a native object rather than a managed one (shared/MONO-COM.md, Events).
 * Built as libole32.so with the soname libole32.so.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint8_t bytes[16]; } GUID;
typedef struct Unknown { void **vtbl; } Unknown;

typedef HRESULT (*CreateInstanceFn)(Unknown *, Unknown *, const GUID *, void **);
typedef uint32_t (*CountFn)(Unknown *);
typedef HRESULT (*PointerFn)(Unknown *, void *);
typedef HRESULT (*AdviseFn)(Unknown *, void *, uint32_t *);
typedef HRESULT (*UnadviseFn)(Unknown *, uint32_t);

#define REGDB_E_CLASSNOTREG ((HRESULT) 0x80040154)
#define E_NOINTERFACE ((HRESULT) 0x80004002)
#define E_OUTOFMEMORY ((HRESULT) 0x8007000E)

static const uint8_t IID_IUnknown[16] = { 0, 0, 0, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
static const uint8_t IID_IConnectionPoint[16] = {
	0x86, 0xB2, 0x96, 0xB1, 0xB4, 0xBA, 0x1A, 0x10, 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 };

/* The class objects registered so far, newest first. */
typedef struct Registration {
	GUID clsid;
	Unknown *factory;
	struct Registration *next;
} Registration;

static Registration *registrations = NULL;
static uint32_t lastCookie = 0;

HRESULT CoRegisterClassObject(const GUID *clsid, Unknown *factory, uint32_t context, uint32_t flags, uint32_t *cookie)
{
	Registration *entry = malloc(sizeof(Registration));
	if (entry == NULL)
		return E_OUTOFMEMORY;
	entry->clsid = *clsid;
	entry->factory = factory;
	((CountFn) factory->vtbl[1])(factory);
	entry->next = registrations;
	registrations = entry;
	*cookie = ++lastCookie;
	return 0;
}

HRESULT CoCreateInstance(const GUID *clsid, Unknown *outer, uint32_t context, const GUID *iid, void **object)
{
	Registration *entry;
	for (entry = registrations; entry != NULL; entry = entry->next)
		if (memcmp(&entry->clsid, clsid, sizeof(GUID)) == 0)
			return ((CreateInstanceFn) entry->factory->vtbl[3])(entry->factory, outer, iid, object);
	*object = NULL;
	return REGDB_E_CLASSNOTREG;
}

/* The pass-through connection point: its own reference count, the five IConnectionPoint
   methods forwarded to the managed connection point's interface pointer. */
typedef struct PassThrough {
	void **vtbl;
	uint32_t refs;
	Unknown *inner;
} PassThrough;

static HRESULT PassThroughQueryInterface(PassThrough *self, const GUID *iid, void **object)
{
	if (memcmp(iid, IID_IUnknown, 16) != 0 && memcmp(iid, IID_IConnectionPoint, 16) != 0) {
		*object = NULL;
		return E_NOINTERFACE;
	}
	self->refs++;
	*object = self;
	return 0;
}

static uint32_t PassThroughAddRef(PassThrough *self)
{
	return ++self->refs;
}

static uint32_t PassThroughRelease(PassThrough *self)
{
	uint32_t refs = --self->refs;
	if (refs == 0) {
		((CountFn) self->inner->vtbl[2])(self->inner);
		free(self);
	}
	return refs;
}

static HRESULT GetConnectionInterface(PassThrough *self, void *iid)
{
	return ((PointerFn) self->inner->vtbl[3])(self->inner, iid);
}

static HRESULT GetConnectionPointContainer(PassThrough *self, void *container)
{
	return ((PointerFn) self->inner->vtbl[4])(self->inner, container);
}

static HRESULT Advise(PassThrough *self, void *sink, uint32_t *cookie)
{
	return ((AdviseFn) self->inner->vtbl[5])(self->inner, sink, cookie);
}

static HRESULT Unadvise(PassThrough *self, uint32_t cookie)
{
	return ((UnadviseFn) self->inner->vtbl[6])(self->inner, cookie);
}

static HRESULT EnumConnections(PassThrough *self, void *connections)
{
	return ((PointerFn) self->inner->vtbl[7])(self->inner, connections);
}

static void *passThroughVtbl[] = {
	(void *) PassThroughQueryInterface, (void *) PassThroughAddRef, (void *) PassThroughRelease,
	(void *) GetConnectionInterface, (void *) GetConnectionPointContainer, (void *) Advise,
	(void *) Unadvise, (void *) EnumConnections };

/* Takes over one reference to inner, the IConnectionPoint pointer of the managed connection
   point, and returns the pass-through with one reference for the caller. */
Unknown *CreatePassThroughConnectionPoint(Unknown *inner)
{
	PassThrough *self = malloc(sizeof(PassThrough));
	if (self == NULL)
		return NULL;
	self->vtbl = passThroughVtbl;
	self->refs = 1;
	self->inner = inner;
	return (Unknown *) self;
}
