/*
 * Stand-in for FTDI's LibMPSSE.Dll (the MPSSE SPI library for the FTDI chip on the tester board) with
 * an emulated SPI NOR flash behind it: 4 MiB, erased to 0xFF, JEDEC ID 0x20 0xBA 0x16. One SPI channel.
 * Each SPI_Write or SPI_ReadWrite call is one chip-select cycle on the flash. Only the functions that
 * FlashFPGA calls are exported. As on a real chip, a page program keeps the flash busy for 2 ms, during
 * which it answers only read status, and write status is carried out only with its data byte.
 * It is not FTDI's library and drives no hardware.
 */
#include <stdint.h>
#include <string.h>
#include <time.h>

#define FT_OK 0
#define FT_INVALID_HANDLE 1
#define FT_DEVICE_NOT_FOUND 2

#define FLASH_SIZE (4u << 20)
#define PAGE_SIZE 256u
#define STATUS_WIP 0x01
#define STATUS_WEL 0x02
#define STATUS_PROTECT 0x1C
#define CHANNEL_HANDLE 1u
#define PAGE_PROGRAM_NS 2000000L

typedef struct {
    uint32_t ClockRate;
    uint8_t LatencyTimer;
    uint32_t ConfigOptions;
    uint32_t Pins;
} ChannelConfig;

typedef struct {
    uint32_t Flags;
    uint32_t Type;
    uint32_t ID;
    uint32_t LocId;
    char SerialNumber[16];
    char Description[64];
    void *ftHandle;
} FT_DEVICE_LIST_INFO_NODE;

static uint8_t flash[FLASH_SIZE];
static int flash_ready = 0;
static uint8_t status = 0;
static int channel_open = 0;
static const uint8_t jedec_id[3] = { 0x20, 0xBA, 0x16 };
static struct timespec busy_until;

static int flash_busy(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return now.tv_sec < busy_until.tv_sec || (now.tv_sec == busy_until.tv_sec && now.tv_nsec < busy_until.tv_nsec);
}

static void flash_cycle(const uint8_t *out, uint8_t *in, uint32_t size)
{
    uint32_t i, addr = 0;

    if (in)
        memset(in, 0xFF, size);
    if (size == 0 || (out[0] != 0x05 && flash_busy()))
        return;
    if (size >= 4)
        addr = ((uint32_t)out[1] << 16 | (uint32_t)out[2] << 8 | out[3]) % FLASH_SIZE;

    switch (out[0]) {
    case 0x9F: /* read JEDEC ID */
        for (i = 1; in && i < size && i <= sizeof(jedec_id); i++)
            in[i] = jedec_id[i - 1];
        break;
    case 0x05: /* read status */
        for (i = 1; in && i < size; i++)
            in[i] = status | (flash_busy() ? STATUS_WIP : 0);
        break;
    case 0x06: /* write enable */
        status |= STATUS_WEL;
        break;
    case 0x04: /* write disable */
        status &= ~STATUS_WEL;
        break;
    case 0x01: /* write status: protect bits from the data byte, ignored when it is left out */
        if ((status & STATUS_WEL) && size > 1)
            status = out[1] & STATUS_PROTECT;
        break;
    case 0xC7: /* chip erase */
        if (status & STATUS_WEL) {
            memset(flash, 0xFF, FLASH_SIZE);
            status &= ~STATUS_WEL;
        }
        break;
    case 0x02: /* page program: NOR bits only go from 1 to 0, the address wraps within the page */
        if ((status & STATUS_WEL) && size > 4) {
            for (i = 4; i < size; i++)
                flash[(addr & ~(PAGE_SIZE - 1)) | ((addr + i - 4) & (PAGE_SIZE - 1))] &= out[i];
            status &= ~STATUS_WEL;
            clock_gettime(CLOCK_MONOTONIC, &busy_until);
            busy_until.tv_nsec += PAGE_PROGRAM_NS;
            if (busy_until.tv_nsec >= 1000000000L) {
                busy_until.tv_sec++;
                busy_until.tv_nsec -= 1000000000L;
            }
        }
        break;
    case 0x03: /* read */
        for (i = 4; in && i < size; i++)
            in[i] = flash[(addr + i - 4) % FLASH_SIZE];
        break;
    default: /* 0xAB release from deep power-down, and commands the flash ignores */
        break;
    }
}

void Init_libMPSSE(void)
{
    if (!flash_ready) {
        memset(flash, 0xFF, FLASH_SIZE);
        flash_ready = 1;
    }
}

void Cleanup_libMPSSE(void)
{
    channel_open = 0;
}

int SPI_GetNumChannels(uint32_t *numChannels)
{
    *numChannels = 1;
    return FT_OK;
}

int SPI_OpenChannel(uint32_t index, uint32_t *handle)
{
    if (index != 0)
        return FT_DEVICE_NOT_FOUND;
    channel_open = 1;
    *handle = CHANNEL_HANDLE;
    return FT_OK;
}

int SPI_CloseChannel(uint32_t handle)
{
    if (handle != CHANNEL_HANDLE || !channel_open)
        return FT_INVALID_HANDLE;
    channel_open = 0;
    return FT_OK;
}

int SPI_InitChannel(uint32_t handle, ChannelConfig *config)
{
    return (handle == CHANNEL_HANDLE && channel_open) ? FT_OK : FT_INVALID_HANDLE;
}

int SPI_GetChannelInfo(uint32_t index, FT_DEVICE_LIST_INFO_NODE *info)
{
    if (index != 0)
        return FT_DEVICE_NOT_FOUND;
    memset(info, 0, sizeof(*info));
    strcpy(info->Description, "LibMPSSE stand-in");
    return FT_OK;
}

int SPI_Write(uint32_t handle, uint8_t *buffer, uint32_t sizeToTransfer, uint32_t *sizeTransferred, uint32_t options)
{
    if (handle != CHANNEL_HANDLE || !channel_open)
        return FT_INVALID_HANDLE;
    flash_cycle(buffer, NULL, sizeToTransfer);
    *sizeTransferred = sizeToTransfer;
    return FT_OK;
}

int SPI_ReadWrite(uint32_t handle, uint8_t *inBuffer, uint8_t *outBuffer, uint32_t sizeToTransfer, uint32_t *sizeTransferred, uint32_t options)
{
    if (handle != CHANNEL_HANDLE || !channel_open)
        return FT_INVALID_HANDLE;
    flash_cycle(outBuffer, inBuffer, sizeToTransfer);
    *sizeTransferred = sizeToTransfer;
    return FT_OK;
}

int SPI_IsBusy(uint32_t handle, int32_t *state)
{
    *state = 1; /* the line reads idle */
    return FT_OK;
}
