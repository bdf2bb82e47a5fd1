# Builds both programs, the control stand-ins and the native stand-ins into out/; `make test` also runs the tests.
OUT = out
NATIVE = $(patsubst stubs/native/%.c,$(OUT)/lib%.so,$(wildcard stubs/native/*.c))

all: $(NATIVE)
	dotnet build SDK/SDK.csproj -nologo -v q

$(OUT)/lib%.so: stubs/native/%.c
	mkdir -p $(OUT)
	gcc -shared -fPIC -O2 -Wall -o $@ $<

test: all
	dotnet build tests/Tests.csproj -nologo -v q
	cd tests/bin && MONO_IOMAP=all xvfb-run -a mono xunit.console.exe Tests.dll -parallel none -noshadow -noappdomain > ../../$(OUT)/tests.log 2>&1; \
	status=$$?; cat ../../$(OUT)/tests.log; \
	awk '/Total:/ { gsub(",", ""); print $$3 - $$5 - $$7 - $$9 " passed, " $$5 + $$7 " failed" }' ../../$(OUT)/tests.log; exit $$status

.PHONY: all test
